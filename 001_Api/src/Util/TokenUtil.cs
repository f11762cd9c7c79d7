/*
 * Obtains, renews and attaches authentication tokens for outgoing HTTP calls, using a
 * certificate-signed value that is cached in one static field shared by every instance. The
 * HttpUtil overload of SetRequestHeader is the main path: it handles a token for a different
 * yadmId, expiry, the login flag and near-expiry renewal, then may start the SSO browser, sets the
 * shared login flag, and puts the header from TokenService onto the HttpUtil. RequestToken signs
 * data only when the cache is empty, so callers clear the cache to force new signing. Failures
 * come back as HResp error codes instead of exceptions, except in the overload that returns a
 * RequestHeader.
 */
using Elmetro.Di.Api.Contract;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Token.Model;
using Elmetro.Token.Service;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;

namespace Elmetro.Di.Api.Util
{
    internal class TokenUtil
    {
        /// <summary>
        /// Built without running any LogUtil constructor, so its fields start at their default
        /// values.
        /// </summary>
        private static LogUtil _logUtil = (LogUtil)FormatterServices.GetSafeUninitializedObject(typeof(LogUtil));
        private static readonly string logger = "Token";
        /// <summary>
        /// Static, so one cached signed value is shared by all TokenUtil instances. An empty value
        /// makes the next RequestToken call sign again.
        /// </summary>
        private static string _yadmidSignedDatapath;
        private TokenService _tokenService;
        public TokenService TokenService
        {
            get { return this._tokenService; }
        }
        public string YadmidSignedDatapath
        {
            get { return _yadmidSignedDatapath; }
        }

        [DllImport("AxELMETRO_C_Module.dll", EntryPoint = "C_InitPwd", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        [DllImport("KAccessCSAPI.dll", EntryPoint = "fnLogOut", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        public TokenUtil(string url)
        {
            this._tokenService = new TokenService(url);
        }

        public HResp SetRequestHeader(HttpUtil httpUtil, string yadmId, string applicationId, ref AuthToken token)
        {
            HResp resp = null;
            // Runs only while the shared login flag is set and the cached token belongs to another
            // yadmId. A Yes answer logs out through the native module and requests a new token for
            // the new yadmId. A No answer returns Certificate_Error.
            if (token != null && token.UserId != yadmId && PublicTokenService._TokenLoginStatus)
            {
                if (MessageBox.Show("현재 타 기관기호로 로그인되어 있습니다.\n다시 로그인 하시겠습니까?", "ELMETRO e-Form Agent", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //Certificate Connection LogOut

                    C_InitPwd();
                    fnLogOut();
                    PublicTokenService._TokenLoginStatus = false;
                    _logUtil.SaveErrorLog("Token LogOut Ok!", "Token", "INFO");

                    // Clearing the cache makes RequestToken sign again for the new yadmId instead
                    // of reusing the old signed data.
                    _yadmidSignedDatapath = "";

                    resp = this.RequestToken(yadmId, applicationId, ref token);
                    if (!resp.Success)
                    {
                        return resp;
                    }
                }
                else
                {
                    resp = new HResp();
                    resp.Success = false;
                    resp.ErrorCode = "Certificate_Error";
                    resp.ErrorMessage = string.Format("현재 타 기관기호로 로그인되어 있습니다.");
                    return resp;
                }
            }

            // Branch order matters. A missing or expired token is handled first, then a cleared
            // login flag, then near-expiry renewal. Only one branch runs on each call.
            if (token == null || Convert.ToInt64(token.ExpiredDate) < Convert.ToInt64(_tokenService.GetTimeStamp()))
            {
                _yadmidSignedDatapath = "";

                resp = this.RequestToken(yadmId, applicationId, ref token);
                if (!resp.Success)
                {
                    // Sso_Error gets one retry after asking the user. If logout is confirmed, the
                    // native session is cleared and RequestToken runs again. Any other error code
                    // is returned unchanged.
                    if (resp.ErrorCode == "Sso_Error")
                    {
                        if (MessageBox.Show("현재 타 기관기호로 로그인(SSO)되어 있습니다.\n다시 로그인 하시겠습니까?", "ELMETRO e-Form Agent", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            //Certificate Connection LogOut
                            C_InitPwd();
                            fnLogOut();
                            PublicTokenService._TokenLoginStatus = false;
                            _logUtil.SaveErrorLog("Token LogOut Ok!", "Token", "INFO");

                            _yadmidSignedDatapath = "";

                            resp = this.RequestToken(yadmId, applicationId, ref token);
                            if (!resp.Success)
                            {
                                return resp;
                            }
                        }
                        else
                        {
                            resp = new HResp();
                            resp.Success = false;
                            resp.ErrorCode = "Certificate_Error";
                            resp.ErrorMessage = string.Format("현재 타 기관기호로 로그인(SSO)되어 있습니다.");
                            return resp;
                        }
                    }
                    else
                    {
                        return resp;
                    }
                }
            }
            else if (!PublicTokenService._TokenLoginStatus)
            {
                _yadmidSignedDatapath = "";

                resp = this.RequestToken(yadmId, applicationId, ref token);
                if (!resp.Success)
                {
                    if (resp.ErrorCode == "Sso_Error")
                    {
                        if (MessageBox.Show("현재 타 기관기호로 로그인(SSO)되어 있습니다.\n다시 로그인 하시겠습니까?", "ELMETRO e-Form Agent", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            //Certificate Connection LogOut
                            C_InitPwd();
                            fnLogOut();
                            PublicTokenService._TokenLoginStatus = false;
                            _logUtil.SaveErrorLog("Token LogOut Ok!", "Token", "INFO");

                            _yadmidSignedDatapath = "";

                            resp = this.RequestToken(yadmId, applicationId, ref token);
                            if (!resp.Success)
                            {
                                return resp;
                            }
                        }
                        else
                        {
                            resp = new HResp();
                            resp.Success = false;
                            resp.ErrorCode = "Certificate_Error";
                            resp.ErrorMessage = string.Format("현재 타 기관기호로 로그인(SSO)되어 있습니다.");
                            return resp;
                        }
                    }
                    else
                    {
                        return resp;
                    }
                }
            }
            else if (token != null && Convert.ToInt64(token.ExpiredDate) < Convert.ToInt64(_tokenService.GetTimeStamp()) + 100000L)
            {
                resp = this.UpdateToken(ref token);
                if (!resp.Success)
                {
                    _logUtil.SaveErrorLog("UpdateToken실패:" + resp.ErrorCode + " : " + resp.ErrorMessage, logger, "DEBUG");
                    return resp;
                }
            }

            // The yadmId is stored encrypted in the appSettings section on every call that gets
            // this far, whichever branch ran above.
            string encryptYkiho = EncryptionUtil.EncryptStringToBytes(yadmId);
            PublicTokenService.SetValueBySectionNameAndKey("appSettings", "Ykiho", encryptYkiho);

            #region [ Sso Function Call ]

            resp = new HResp();
            try
            {
                // The SSO step runs only when the setting is exactly "N". A missing setting skips
                // it.
                if (ConfigurationManager.AppSettings["SsoNoUse.Yn"] == "N")
                {
                    StringBuilder sb = new StringBuilder(2000);
                    PublicTokenService.fnGetToken(sb);
                    // The SSO browser is launched with the cached signed data only when fnGetToken
                    // leaves the buffer empty or exactly six characters long.
                    if (sb.Length == 0 || sb.Length == 6)
                    {
                        PublicTokenService.SsoBrowser(_yadmidSignedDatapath, yadmId);
                    }
                }

                // This is the only place in this class that sets the login flag to true, and it
                // happens only after a token has been obtained or kept.
                if (!PublicTokenService._TokenLoginStatus)
                {
                    PublicTokenService._TokenLoginStatus = true;
                    _logUtil.SaveErrorLog("Token Create Ok!", "Token", "INFO");
                }

                // The header is attached to httpUtil only on success. On failure, httpUtil keeps
                // whatever TokenHeader it had before.
                RequestHeader header = _tokenService.GetRequestHeader(token);
                if (header.Success)
                {
                    httpUtil.TokenHeader = header;
                    resp.Success = true;
                    return resp;
                }
                else
                {
                    resp.Success = false;
                    resp.ErrorCode = header.ErrorCd;
                    resp.ErrorMessage = resp.ErrorMessage;
                    return resp;
                }
            }
            catch (Exception ex)
            {
                resp.Success = false;
                resp.ErrorCode = "Token_Error";
                resp.ErrorMessage = ex.Message;
                return resp;
            }

            #endregion
        }

        /// <summary>
        /// A non-interactive variant. It shows no dialogs, skips the yadmId-mismatch and login-flag
        /// checks, does not run SSO, and throws instead of returning HResp. On success, the token
        /// passed by ref is replaced and the header for it is returned.
        /// </summary>
        public RequestHeader SetRequestHeader(string yadmId, string applicationId, ref AuthToken token)
        {
            if (token == null || Convert.ToInt64(token.ExpiredDate) < Convert.ToInt64(_tokenService.GetTimeStamp()))
            {
                HResp response = this.RequestToken(yadmId, applicationId, ref token);
                if (!response.Success)
                {
                    throw new Exception(string.Format(response.ErrorMessage));
                }
            }
            else if (token != null && Convert.ToInt64(token.ExpiredDate) < Convert.ToInt64(_tokenService.GetTimeStamp()) + 100000L)
            {
                HResp updateToken = this.UpdateToken(ref token);
                if (!updateToken.Success)
                {
                    throw new Exception(string.Format("토큰 서버 오류 {0}", updateToken.ErrorMessage));
                }
            }
            return this._tokenService.GetRequestHeader(token);
        }

        /// <summary>
        /// Produces a new token in two stages. First it signs data for yadmId only if no signed
        /// data is cached. Then it asks TokenService for a token using the cached signed data. On
        /// service failures it nulls the token and clears the shared login flag. On success it
        /// replaces the token but leaves the flag unchanged.
        /// </summary>
        public HResp RequestToken(string yadmId, string applicationId, ref AuthToken token)
        {
            HResp resp = new HResp();
            if (string.IsNullOrEmpty(_yadmidSignedDatapath))
            {
                try
                {
                    Sign sign = _tokenService.GetSignedData(yadmId);
                    if (sign.Success)
                    {
                        _yadmidSignedDatapath = sign.SigData;
                    }
                    else
                    {
                        token = null;
                        PublicTokenService._TokenLoginStatus = false;
                        _yadmidSignedDatapath = string.Empty;
                        resp.ErrorCode = sign.ErrorCd;
                        resp.Success = false;
                        resp.ErrorMessage = sign.ErrorMessage;
                        return resp;
                    }
                }
                catch (Exception ex)
                {
                    _yadmidSignedDatapath = string.Empty;
                    resp.Success = false;
                    resp.ErrorCode = "Unknown_Error";
                    resp.ErrorMessage = ex.Message;
                    return resp;
                }
            }

            // Catches a sign result that reports success but carries empty SigData, so no token
            // request is sent without signed data.
            if (string.IsNullOrEmpty(_yadmidSignedDatapath))
            {
                token = null;
                PublicTokenService._TokenLoginStatus = false;
                resp.Success = false;
                resp.ErrorCode = "Certificate_Error";
                resp.ErrorMessage = "인증서 정보를 가져올 수 없습니다.";
                return resp;
            }

            try
            {
                // Argument order is applicationId first, then yadmId, unlike this method's own
                // parameters.
                AuthToken item = _tokenService.RequestToken(applicationId, yadmId, _yadmidSignedDatapath);
                if (item.Success)
                {
                    token = item;
                    resp.Success = true;
                    return resp;
                }
                else
                {
                    token = null;
                    PublicTokenService._TokenLoginStatus = false;
                    resp.Success = false;
                    resp.ErrorCode = "Token_Error";
                    resp.ErrorMessage = item.ErrorMessage;
                    return resp;
                }
            }
            catch (Exception ex)
            {
                token = null;
                PublicTokenService._TokenLoginStatus = false;
                resp.Success = false;
                resp.ErrorCode = "Unknown_Error";
                resp.ErrorMessage = ex.Message;
                return resp;
            }
        }

        /// <summary>
        /// Renews an existing token through TokenService. A null result and an unsuccessful result
        /// are both treated as failure: the token is nulled and the login flag cleared. An
        /// exception instead returns Unknown_Error and leaves the token and flag untouched.
        /// </summary>
        public HResp UpdateToken(ref AuthToken token)
        {
            HResp resp = new HResp();
            try
            {
                AuthToken item = _tokenService.UpdateToken(token);
                if (item != null)
                {
                    if (item.Success)
                    {
                        token = item;
                        resp.Success = true;
                        return resp;
                    }
                    else
                    {
                        token = null;
                        PublicTokenService._TokenLoginStatus = false;
                        resp.Success = false;
                        resp.ErrorCode = "Token_Error";
                        resp.ErrorMessage = item.ErrorMessage;
                        return resp;
                    }
                }
                else
                {
                    token = null;
                    PublicTokenService._TokenLoginStatus = false;
                    resp.Success = false;
                    resp.ErrorCode = "Token_Error";
                    resp.ErrorMessage = "토큰 생성에러";
                    return resp;
                }
            }
            catch (Exception e)
            {
                resp.Success = false;
                resp.ErrorCode = "Unknown_Error";
                resp.ErrorMessage = e.Message;
                return resp;
            }
        }

        /// <summary>
        /// Any exception from the revoke call is swallowed, so callers cannot tell whether
        /// revocation reached the service.
        /// </summary>
        public void RevokeToken(ref AuthToken token)
        {
            try
            {
                _tokenService.RevokeToken(token);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Does nothing for a null token. Otherwise it revokes the token, drops the caller's
        /// reference and clears the cached signed data, so the next RequestToken signs again.
        /// </summary>
        public void HClearToken(ref AuthToken token)
        {
            if (token != null)
            {
                this.RevokeToken(ref token);
                token = null;

                _yadmidSignedDatapath = string.Empty;
            }
        }
    }
}
