using System;
using System.IO;

namespace Elmetro.Token.Util
{
    /// <summary>
    /// 토큰 모듈 로그: 실행 폴더의 Elmetro.Token.log 에 기록 (생성자 없이 만들어져도 동작)
    /// </summary>
    internal class LogUtil
    {
        /// <summary>
        /// Appends one line to Elmetro.Token.log in the application base folder. Any failure is
        /// swallowed, so logging never throws into the caller.
        /// </summary>
        public void SaveErrorLog(string msg, string logger, string level)
        {
            try
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Elmetro.Token.log");
                File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} - {3}{4}", DateTime.Now, level, logger, msg, Environment.NewLine));
            }
            catch (Exception)
            {
            }
        }
    }
}
