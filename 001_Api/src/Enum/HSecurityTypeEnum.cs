/*
 * Names transport security modes; the members carry no string codes or labels.
 */
using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    public enum HSecurityTypeEnum
    {
        TLS,
        NonTLS,
        MutualAuthentication,
        Token,
        PLAIN
    }
}
