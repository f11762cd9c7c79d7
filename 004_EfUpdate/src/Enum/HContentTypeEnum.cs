/*
 * Content types, each tagged through EnumStringValue with the text that ToStringValue returns for
 * it.
 */
using System;
using Elmetro.Ef.Agent.Update.ElementModel;
namespace Elmetro.Ef.Agent.Update.Enum
{
    public enum HContentTypeEnum
    {
        [EnumStringValue("application/json")]
        ApplicationJson,
        [EnumStringValue("application/xml")]
        ApplicationXml,
        [EnumStringValue("plain/text")]
        PlainText
    }
}
