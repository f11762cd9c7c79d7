using System.Runtime.InteropServices;

namespace SHDocVw
{
    /// <summary>
    /// IWebBrowserApp 의 기반 COM 인터페이스 (멤버는 쓰이지 않음)
    /// </summary>
    [ComImport, Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B"), TypeIdentifier]
    public interface IWebBrowser
    {
    }
}
