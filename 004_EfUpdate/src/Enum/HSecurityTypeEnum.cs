/*
 * Two connection security choices: with TLS or without it.
 */
using System;
namespace Elmetro.Ef.Agent.Update.Enum
{
    public enum HSecurityTypeEnum
    {
        TLS,
        NonTLS
    }
}
