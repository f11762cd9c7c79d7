/*
 * Reads the current single sign-on token from the native KAccessCSAPI library. When the token's
 * institution number equals the given ykiho, it returns the signed data carried in the token. The
 * token text is parsed as '$'-separated key=value pairs. Results come back both as the return
 * value (signed data, the YKIHO_MATCH_ERROR marker or an empty string) and through the static
 * _SsoToPkiTokenStatus flag, which every call clears first and all callers share.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Elmetro.Token.Service
{
    public class SsoToPkiToken
    {
        public static string YKIHO_MATCH_ERROR = "ykihoMatchError";
        public static bool _SsoToPkiTokenStatus = false;
        public static string _SsoToPkiTokenDn = string.Empty;

        [DllImport("KAccessCSAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnGetToken(StringBuilder getToken);

        [DllImport("KAccessCSAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        [DllImport("AxELMETRO_C_Module.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        public static string SsoToPkiTokenCheck(string ykiho)
        {
            // fnGetToken writes the token text into this buffer, created with room for 2000
            // characters.
            StringBuilder stringBuilder = new StringBuilder(2000);
            fnGetToken(stringBuilder);
            string _tokenValue = stringBuilder.ToString();

            //elmetro_org_no
            string _ssoYkiho = stringBuilder.ToString();

            //서명데이터
            string _ssoSignData = string.Empty;

            _SsoToPkiTokenStatus = false;
            if (ykiho != "")
            {
                Dictionary<string, string> _dic = new Dictionary<string, string>();

                // Example: "ElmetroOrganNo=A$signedData=B" yields two entries. Pieces without '='
                // are skipped, only the first '=' splits, and a repeated key makes Add throw.
                foreach (string _parsingTokenArry in (_tokenValue.Split(new char[] { '$' })))
                {
                    if (!string.IsNullOrEmpty(_parsingTokenArry))
                    {
                        int _index = _parsingTokenArry.IndexOf("=");

                        if (_index > -1)
                        {
                            _dic.Add(_parsingTokenArry.Substring(0, _index), _parsingTokenArry.Substring(_index + 1));
                        }
                    }
                }

                if (_dic.ContainsKey("ElmetroOrganNo"))
                {
                    _ssoYkiho = _dic["ElmetroOrganNo"].ToString();

                    if (!string.IsNullOrEmpty(_ssoYkiho) && ykiho == _ssoYkiho)
                    {
                        // Throws KeyNotFoundException when the organ number matches but no
                        // signedData entry exists.
                        _ssoSignData = _dic["signedData"].ToString();

                        _SsoToPkiTokenStatus = true;
                        return _ssoSignData;
                    }
                    else
                    {
                        _ssoSignData = YKIHO_MATCH_ERROR;
                        _SsoToPkiTokenStatus = false;
                        return _ssoSignData;
                    }
                }
                else
                {
                    // 로그아웃
                    fnLogOut();

                    // 로그아웃 후 토큰객체를 초기화 하므로 다시 재호출하여 객체를 초기화 한다.
                    stringBuilder.Clear();
                    // Its result is ignored; this branch still returns the empty string.
                    fnGetToken(stringBuilder);

                    _SsoToPkiTokenStatus = false;
                    return _ssoSignData;
                }
            }
            else
            {
                // An empty ykiho skips parsing, though the token was already fetched and the flag
                // cleared.
                return _ssoSignData;
            }
        }
    }
}
