using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 암복호화 유틸 입니다.
    /// </summary>
    [Guid("D3077112-2001-4521-9427-89A719207471")]
    public class CryptographyUtil
    {
        private string certFilePath;
        private string password;

        public CryptographyUtil() { }

        public CryptographyUtil(string certFilePath, string password)
        {
            this.CertFilePath = certFilePath;
            this.Password = password;
        }

        /// <summary>
        /// 인증서 파일 경로
        /// </summary>
        public string CertFilePath
        {
            get { return certFilePath; }
            set { certFilePath = value; }
        }

        /// <summary>
        /// 인증서 파일 암호
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// 데이터 암호화 입니다.
        /// </summary>
        /// <param name="data">암호화할 데이터</param>
        /// <returns></returns>
        public byte[] Encrypt(byte[] data)
        {
            // Every call reloads the certificate file through FindCertification, so the path and
            // password must be valid each time.
            X509Certificate2 certificate = FindCertification();

            return Encrypt(certificate, data);
        }

        /// <summary>
        /// 데이터 암호화 입니다.(Base64 String을 반환 해 줍니다.)
        /// </summary>
        /// <param name="data">암호화할 데이터</param>
        /// <returns></returns>
        public string Encrypt(string data)
        {
            X509Certificate2 certificate = FindCertification();

            byte[] plainData = Encoding.UTF8.GetBytes(data);

            return Convert.ToBase64String(Encrypt(certificate, plainData));
        }

        /// <summary>
        /// 데이터 복호화 입니다.
        /// </summary>
        /// <param name="data">압호화된 데이터</param>
        /// <returns></returns>
        public byte[] Decrypt(byte[] data)
        {
            X509Certificate2 certificate = FindCertification();

            return Decrypt(certificate, data);
        }

        /// <summary>
        /// 데이터 복호화 입니다.(Base64 String을 인자로 받습니다.)
        /// </summary>
        /// <param name="base64String">압호화된 데이터</param>
        /// <returns></returns>
        public string Decrypt(string base64String)
        {
            X509Certificate2 certificate = FindCertification();

            // Input that is not valid Base64 throws FormatException before any decryption happens.
            byte[] buffer = Convert.FromBase64String(base64String);

            byte[] plainData = Decrypt(certificate, buffer);

            return Encoding.UTF8.GetString(plainData);
        }

        /// <summary>
        /// RSA 알고리즘을 이용한 암호화 데이터 생성
        /// </summary>
        /// <param name="x509"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public byte[] Encrypt(X509Certificate2 x509, byte[] source)
        {
            if (x509 == null) throw new Exception("인증서 정보가 필요합니다.");
            if (source == null) throw new Exception("암호화 하려는 데이터가 누락 되었습니다.");

            // false selects PKCS#1 v1.5 padding, so input is limited to the key size minus 11
            // bytes. For a 2048-bit key that is 256 - 11 = 245 bytes. A key that is not an
            // RSACryptoServiceProvider fails at the cast.
            return ((RSACryptoServiceProvider)x509.PublicKey.Key).Encrypt(source, false);
        }

        /// <summary>
        /// RSA 알고리즘을 이용한 복호화 데이터 생성
        /// </summary>
        /// <param name="x509"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public byte[] Decrypt(X509Certificate2 x509, byte[] source)
        {
            if (x509 == null) throw new Exception("인증서 정보가 필요합니다.");

            if (!x509.HasPrivateKey) throw new Exception("잘못된 인증서 오류 입니다.(개인키 정보 누락)");

            // Needs a certificate file that holds the private key. The padding must match Encrypt
            // (false), or decryption throws.
            return ((RSACryptoServiceProvider)x509.PrivateKey).Decrypt(source, false);
        }

        /// <summary>
        /// 사용할 인증서를 찾아 옵니다.
        /// </summary>
        /// <returns></returns>
        public X509Certificate2 FindCertification()
        {
            // Both checks run before any file access, so a missing path or password fails with a
            // clear message instead of a file or password error.
            if (string.IsNullOrEmpty(this.CertFilePath)) throw new Exception("인증서 경로 정보가 필요합니다.");

            if (string.IsNullOrEmpty(this.Password)) throw new Exception("인증서 패스워드 정보가 필요합니다.");

            // Mono: X509Certificate2.Import 는 지원되지 않아 생성자로 읽는다

            X509Certificate2 x509 = new X509Certificate2(this.CertFilePath, this.Password, X509KeyStorageFlags.DefaultKeySet);

            return x509;
        }
    }
}
