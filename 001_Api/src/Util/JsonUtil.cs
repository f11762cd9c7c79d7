/*
 * Thin Json.NET wrappers that serialize and deserialize with default settings, plus a helper that
 * appends the local time, to the millisecond and in brackets, to a message.
 */
using Newtonsoft.Json;

namespace Elmetro.Di.Api.Util
{
    public static class JsonUtil
    {
        public static T DeserializeJS<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string SerializerJS<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public static class TimeLogUtil
    {
        /// <summary>
        /// 메시지에 현재 시각(밀리초)을 붙인다
        /// </summary>
        public static string SetLog(string message)
        {
            return string.Format("{0} [{1:yyyy-MM-dd HH:mm:ss.fff}]", message, System.DateTime.Now);
        }
    }
}
