/*
 * HTTP verbs, each tagged with its exact method name so ToStringValue can return it as text.
 */
using System;
using Elmetro.Ef.Agent.Update.ElementModel;
namespace Elmetro.Ef.Agent.Update.Enum
{
    public enum HHttpRequestMethodEnum
    {
        [EnumStringValue("POST")]
        POST,
        [EnumStringValue("GET")]
        GET,
        [EnumStringValue("PUT")]
        PUT,
        [EnumStringValue("DELETE")]
        DELETE
    }
}
