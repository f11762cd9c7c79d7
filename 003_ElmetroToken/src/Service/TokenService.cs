/*
 * Obtains, refreshes and revokes an authentication token from a web service, and builds the
 * HMAC-signed header values that token-bearing calls send. RequestToken posts a Credential made of
 * the institution code, a timestamp, the local IPv4 address, 20 random bytes as hex and a Base64
 * certificate, then stamps the returned AuthToken with success, timestamp and user id. UpdateToken
 * and RevokeToken call GetRequestHeader, which hashes token id + verifier + current timestamp with
 * the token's key, and copy the results onto HttpUtil before sending an empty body. The
 * constructor sets EndPoint, which every request URL depends on.
 */
using Elmetro.Token.Enum;
using Elmetro.Token.Model;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Elmetro.Token.Util;

namespace Elmetro.Token.Service
{
    [Guid("71289472-0285-4941-B49C-88C7BE4CB16C")]    
    public class TokenService
    {
        /// <summary>
        /// Base URL; the EndPoint setter derives the other three URLs from it.
        /// </summary>
        private string endPoint;

        /*인증서인증   - 가용성 168 */
        private string requestEndpoint;
        /*토큰갱신     - 가용성 168 */
        private string updateEndpoint;
        /*토큰논리폐기 - 가용성 168 */
        private string revokeEndpoint;

        /// <summary>
        /// Logs out of the native single sign-on library; used when a token request returns
        /// nothing.
        /// </summary>
        [DllImport("KAccessCSAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        /// <summary>
        /// Resets the signing module's session; the returned pointer is not used.
        /// </summary>
        [DllImport("AxELMETRO_C_Module.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        /// <summary>
        /// Write-only; each assignment rebuilds all three URLs, so a base X gives X/requestToken,
        /// X/updateToken and X/revokeToken. A base ending in '/' would produce a double slash.
        /// </summary>
        public string EndPoint
        {
            set
            {
                this.endPoint = value;
                this.requestEndpoint = string.Format("{0}/requestToken", this.endPoint);
                this.updateEndpoint = string.Format("{0}/updateToken", this.endPoint);
                this.revokeEndpoint = string.Format("{0}/revokeToken", this.endPoint);
            }
        }

        /// <summary>
        /// 서비스 API 통신 경로 초기화 메소드
        /// </summary>
        /// <param name="endpoint"></param>
        public TokenService(string endpoint)
        {
            this.EndPoint = endpoint;
        }

        /// <summary>
        /// Returns the first IPv4 address in the order DNS lists this host's addresses, and throws
        /// if there is none. RequestToken sends it as the client id.
        /// </summary>
        private string GetIpaddress()
        {
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            throw new Exception("해당PC에 IPv4 주소가있는 네트워크 어댑터가 없습니다!");
        }

        /// <summary>
        /// 난수생성
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private String CreateRandomHexString(int length)
        {
            // length counts bytes, so the result is twice as long: RequestToken's 20 bytes become
            // 40 hex characters.
            RNGCryptoServiceProvider r = new RNGCryptoServiceProvider();
            Byte[] buffer = new Byte[length];
            r.GetBytes(buffer);
            return ConvertToHexString(buffer);
        }



        /// <summary>
        /// Common - Convert: HEX String으로 변환
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static String __ConvertToHexString(Byte[] array)
        {
            // BitConverter gives "0A-FF"; dropping the dashes leaves "0AFF", upper-case with two
            // digits per byte.
            return BitConverter.ToString(array).Replace("-", "");
        }

        private String ConvertToHexString(byte[] array)
        {
            return __ConvertToHexString(array);
        }


        /// <summary>
        /// Common - TimeStamp 생성: 현재시간(yyyyMMddHHmmssfff)형식으로 생성
        /// </summary>
        /// <returns></returns>
        public static String __GetTimeStamp()
        {
            // Local time, 17 digits including milliseconds. Because the width is fixed, comparing
            // the values as integers follows time order, which UpdateToken relies on.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        public String GetTimeStamp()
        {
            return __GetTimeStamp();
        }

        /// <summary>
        /// Common - Convert: [string to byte]
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] __StringToByte(string str)
        {
            // Reads two hex characters per byte, so "0AFF" becomes 0x0A, 0xFF. A trailing odd
            // character is ignored, and a non-hex pair throws FormatException.
            byte[] bytes = new byte[str.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        private byte[] StringToByte(string str)
        {
            return __StringToByte(str);
        }

        /// <summary>
        /// Common - Convert:  MAC알고리즘으로 암호화
        /// </summary>
        /// <param name="input"></param>
        /// <param name="key"></param>
        /// <param name="hmcType"></param>
        /// <returns></returns>
        public static string __MacAlgorithmValue(string input, byte[] key, string hmcType)
        {
            // hmcType is a name such as "HMACSHA256" taken from the token's MacAlgorithm.
            // HMAC.Create returns null for an unknown name, and setting Key then throws.
            using (var hmc = HMAC.Create(hmcType))
            {
                // ASCII encoding turns any non-ASCII character into '?', so such input hashes the
                // same as its '?' form.
                var enc = Encoding.ASCII;

                hmc.Key = key;
                hmc.Initialize();

                var buffer = enc.GetBytes(input);

                // The result is upper-case hex, for example 64 characters for HMACSHA256.
                return __ConvertToHexString(hmc.ComputeHash(buffer));
            }
        }

        private string MacAlgorithmValue(string input, byte[] key, string hmcType)
        {
            return __MacAlgorithmValue(input, key, hmcType);
        }


        /// <summary>
        /// 도구요청헤더를 생성하는 메소드 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public RequestHeader GetRequestHeader(AuthToken token)
        {
            if (token == null)
                throw new Exception(string.Format("Token 값이 Null 입니다. Token을 생성해주시기 바랍니다."));

            string timestamp = this.GetTimeStamp();
            // No separators are inserted. The timestamp is both hashed and sent in the header, so
            // the MAC matches the header values.
            string data = string.Format("{0}{1}{2}", token.ToKenId, token.Verifier, timestamp);

            // A null or malformed Key throws here, before any header exists.
            byte[] key = this.StringToByte(token.Key);
            string mac = this.MacAlgorithmValue(data, key, token.MacAlgorithm);

            // The using block calls Dispose before the caller receives the header; Dispose is
            // empty, so the values stay readable.
            using (var requestHeader = new RequestHeader())
            {
                requestHeader.UserId = token.UserId;
                requestHeader.AuthenticationTokenIdentifier = token.ToKenId;
                requestHeader.AuthenticationTokenVerifier = token.Verifier;
                requestHeader.AuthenticationTimestamp = timestamp;
                requestHeader.AuthenticationMac = mac;

                requestHeader.Success = true;

                return requestHeader;
            }
        }

        /// <summary>
        /// 전자서명을 생성하는 메소드 
        /// </summary>
        /// <param name="plainData"></param>
        /// <returns></returns>
        public Sign GetSignedData(string plainData)
        {
            // A new KSignUtil is created per call; signing and its error reporting happen inside
            // it.
            KSignUtil signUtil = new KSignUtil();

            return signUtil.GetSignedData(plainData);
        }

        public AuthToken RequestToken(string applicationId, string ykiho, string certificateRawData)
        {
            Credential credential = new Credential();
            credential.ApplicationId = applicationId;
            credential.Ykiho = ykiho; // 기관기호
            credential.Timestamp = GetTimeStamp(); // timestamp
            // GetIpaddress runs outside any try, so a machine without IPv4 gets an exception
            // rather than a failed AuthToken.
            credential.ClientId = GetIpaddress(); // 호출처구분 - ip address
            credential.Random = CreateRandomHexString(20); // 임시난수값 - hex string으로 변환된 값
            
            credential.Certificate = certificateRawData; // 인증서


            return RequestToken(credential);
        }

        /// <summary>
        /// 보안토큰을 요청하는 메소드 
        /// </summary>
        /// <param name="applicationId">어플리케이션 구분자</param>
        /// <param name="ykiho">기관기호</param>
        /// <param name="certificateRawData">인증서</param>
        /// <returns></returns>
        public AuthToken RequestToken(string applicationId, string ykiho, byte[] certificateRawData)
        {
            // Raw certificate bytes are Base64-encoded and passed to the string overload.
            string certificate = Convert.ToBase64String(certificateRawData);

            return RequestToken(applicationId, ykiho, certificate);
        }

        private AuthToken RequestToken(Credential credential)
        {
            HttpUtil http = new HttpUtil();

            /* 사용 서비스 가용성 - 168 */
            http.Url = string.Format("{0}/{1}", endPoint, "requestToken");

            AuthToken token = new AuthToken();

            try
            {
                token = http.Request<Credential, AuthToken>(credential);
                if (token != null)
                {
                    token.Success = true;
                    // Timestamp and UserId are taken from the credential, so UserId holds the
                    // ykiho.
                    token.Timestamp = credential.Timestamp;
                    token.UserId = credential.Ykiho;
                }
                else
                {
                    //인증서 인증에 실패한 경우 본 로직으로 진입함.

                    // 로그아웃
                    fnLogOut();

                    // 전자서명 프로그램 내 세션 초기화
                    C_InitPwd();

                    // Runs after both native resets; the caller then gets a failed token with the
                    // credential's timestamp.
                    _logUtil.SaveErrorLog("Token LogOut Ok!", "Token", "INFO");

                    return new AuthToken { Success = false, Timestamp = credential.Timestamp, ErrorMessage = "로그인 정보를 초기화합니다.(인증되지 않았거나 타기관 인증서 사용)" };
                }
            }
            catch (Exception e)
            {
                // Any exception, from transport or deserialization, becomes a failed token
                // carrying its message. Timestamp stays null here, unlike the null-response case.
                return new AuthToken { Success = false, ErrorMessage = e.Message };
            }

            return token;
        }

        /// <summary>
        /// 보안토큰을 갱신하는 메소드 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public AuthToken UpdateToken(AuthToken token)
        {
            string timeStamp = this.GetTimeStamp();

            // Both values are yyyyMMddHHmmssfff numbers, so a smaller ExpiredDate has passed. A
            // null token throws here, a null ExpiredDate converts to 0 and counts as expired, and
            // non-digit text throws FormatException.
            if (Convert.ToInt64(token.ExpiredDate) < Convert.ToInt64(timeStamp))
            {
                return new AuthToken { Success = false, ErrorMessage = "토큰 만료;" };
            }

            HttpUtil http = new HttpUtil();
            http.Url = this.updateEndpoint;

            // Exceptions from GetRequestHeader escape, since the try starts inside this block.
            using (var requestHeader = this.GetRequestHeader(token))
            {
                http.UserId = requestHeader.UserId;
                http.AuthenticationTokenIdentifier = requestHeader.AuthenticationTokenIdentifier;
                http.AuthenticationTokenVerifier = requestHeader.AuthenticationTokenVerifier;
                http.AuthenticationTimestamp = requestHeader.AuthenticationTimestamp;
                http.AuthenticationMac = requestHeader.AuthenticationMac;

                try
                {
                    // The body is an empty string; authentication travels only in the header
                    // values set above.
                    AuthToken authToken = http.Request<String, AuthToken>(string.Empty);

                    if (authToken != null)
                    {
                        authToken.Success = true;
                        // The new token's Timestamp is the header's timestamp, and UserId is
                        // carried over from the old token.
                        authToken.Timestamp = requestHeader.AuthenticationTimestamp;
                        authToken.UserId = token.UserId;
                        return authToken;
                    }

                    // A null response gives Success false with no ErrorMessage.
                    authToken = new AuthToken();
                    authToken.Success = false;

                    return authToken;
                }
                catch (Exception e)
                {
                    return new AuthToken() { Success = false, ErrorMessage = e.Message };
                }
            }
        }

        /// <summary>
        /// 보안토큰을 취소처리하는 메소드 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public void RevokeToken(AuthToken token)
        {
            // Nothing is caught here and the response is discarded, so failures reach the caller
            // as exceptions and success returns nothing.
            HttpUtil http = new HttpUtil();
            http.Url = this.revokeEndpoint;

            using (var requestHeader = this.GetRequestHeader(token))
            {
                http.UserId = requestHeader.UserId;
                http.AuthenticationTokenIdentifier = requestHeader.AuthenticationTokenIdentifier;
                http.AuthenticationTokenVerifier = requestHeader.AuthenticationTokenVerifier;
                http.AuthenticationTimestamp = requestHeader.AuthenticationTimestamp;
                http.AuthenticationMac = requestHeader.AuthenticationMac;

                http.Request<String, AuthToken>(string.Empty);
            }
        }

        /// <summary>
        /// Built by FormatterServices.GetSafeUninitializedObject, so no LogUtil constructor or
        /// field initializer runs; one instance is shared by every TokenService.
        /// </summary>
        private static LogUtil _logUtil = FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
    }
}
