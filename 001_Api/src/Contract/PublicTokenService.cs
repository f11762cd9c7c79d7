/*
 * Holds static state shared by every service instance: the current AuthToken and a login flag. It
 * also declares native SSO calls, a helper that writes a key into the executable's config file,
 * and one that opens the SSO login page. APIWebBrowser is the WinForms window used both here and
 * by Service to show remote pages. It posts form data when given a parameter string.
 */
using Elmetro.Token.Model;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Elmetro.Di.Api.Contract
{
    /// <summary>
    /// 서비스들이 함께 쓰는 토큰과 로그인 상태, SSO 라이브러리(KAccessCSAPI.dll) 호출
    /// </summary>
    public static class PublicTokenService
    {
        /// <summary>
        /// A public static field, so it can be passed by ref to the token utility. All Service
        /// instances share this one token.
        /// </summary>
        public static AuthToken _publicToken;

        /// <summary>
        /// Process-wide login flag, false at startup.
        /// </summary>
        public static bool _TokenLoginStatus = false;

        /// <summary>
        /// The native calls use ANSI strings and cdecl. The StringBuilder is marshaled as a buffer
        /// of its capacity, so the caller must size it to fit the token.
        /// </summary>
        [DllImport("KAccessCSAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int fnGetToken(StringBuilder getToken);

        [DllImport("KAccessCSAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int fnLogOut();

        /// <summary>
        /// 실행 파일 설정(.config)의 section/key 값을 저장한다
        /// </summary>
        public static void SetValueBySectionNameAndKey(string sectionName, string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection section = (AppSettingsSection)config.GetSection(sectionName);
            // The section must be an AppSettingsSection for the cast to succeed. A missing key is
            // added; an existing key is overwritten.
            if (section.Settings[key] == null)
            {
                section.Settings.Add(key, value);
            }
            else
            {
                section.Settings[key].Value = value;
            }
            // Modified mode saves only the changes. RefreshSection makes the next
            // ConfigurationManager read return the new value instead of the cached one.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(sectionName);
        }

        /// <summary>
        /// 서명 데이터로 SSO 로그인 화면을 띄운다 (DocServer 의 sso 페이지에 POST)
        /// </summary>
        public static void SsoBrowser(string signedData, string ykiho)
        {
            string serverType = ConfigurationManager.AppSettings["Server.Type"];
            string url = string.Format("{0}://{1}:{2}/{3}/sso",
                "Y".Equals(ConfigurationManager.AppSettings["Server.Secure"]) ? "https" : "http",
                ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)],
                ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)],
                ConfigurationManager.AppSettings["DocServer.Rest"]);
            // The signed data is URL-escaped and YKIHO is inserted as given. A null signedData
            // becomes an empty value.
            string ssoparam = "SSOServiceType=L&YKIHO=" + ykiho + "&SIGNED_DATA=" + Uri.EscapeDataString(signedData ?? string.Empty);

            // Passing ssoparam makes the window POST it as a form body instead of doing a plain
            // GET.
            APIWebBrowser browser = new APIWebBrowser(url, "SSO", "sso", ssoparam);
            browser.Show();
        }
    }

    /// <summary>
    /// 서식/연계 화면을 여는 웹 브라우저 창 (ssoparam 이 있으면 POST 로 연다)
    /// </summary>
    public class APIWebBrowser : Form
    {
        public Label lbTitle;
        private WebBrowser webBrowser;

        public APIWebBrowser(string url, string title, string pagename) : this(url, title, pagename, null)
        {
        }

        /// <summary>
        /// The window is fixed at 1024×768, with the title label docked at the top and the browser
        /// filling the rest.
        /// </summary>
        public APIWebBrowser(string url, string title, string pagename, string ssoparam)
        {
            Text = title;
            Name = pagename;
            Width = 1024;
            Height = 768;
            lbTitle = new Label { Dock = DockStyle.Top, Height = 24, Text = title };
            webBrowser = new WebBrowser { Dock = DockStyle.Fill };
            // WinForms docks later-added controls first. So the label, added second, takes the top
            // strip, and the fill browser takes what remains.
            Controls.Add(webBrowser);
            Controls.Add(lbTitle);

            if (string.IsNullOrEmpty(ssoparam))
            {
                webBrowser.Navigate(url);
            }
            else
            {
                // The string's UTF-8 bytes form the POST body, the target frame is empty, and the
                // header marks the body as a URL-encoded form.
                webBrowser.Navigate(url, string.Empty, Encoding.UTF8.GetBytes(ssoparam), "Content-Type: application/x-www-form-urlencoded\r\n");
            }
        }
    }
}
