/*
 * Maps HTTP method members to their verb strings through string-value attributes.
 */
using System;
using Elmetro.Di.Api.ElementModel;


namespace Elmetro.Di.Api.Enum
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
        DELETE,
        /// <summary>
        /// Get is numeric 4, distinct from GET (1), yet it carries the same "GET" string.
        /// </summary>
        [EnumStringValue("GET")]
        Get
    }
}
