using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 호출 결과에 대한 종류 
    /// </summary>
    public enum HContentTypeEnum
    {
        /// <summary>
        /// application/json
        /// </summary>
        [EnumStringValue("application/json")]
        ApplicationJson,

        /// <summary>
        /// application/xml
        /// </summary>
        [EnumStringValue("application/xml")]
        ApplicationXml,

        /// <summary>
        /// plain/text
        /// </summary>
        [EnumStringValue("plain/text")]
        PlainText,
        [EnumStringValue("text/html")]
        HTML,
        /// <summary>
        /// JSON and ApplicationJson carry the same string, so looking a member up by its string is
        /// not unique.
        /// </summary>
        [EnumStringValue("application/json")]
        JSON
    }
}
