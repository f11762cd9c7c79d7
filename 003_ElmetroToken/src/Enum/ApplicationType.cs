/*
 * Declares an enumeration of application types whose only member is Di.
 */
using System;


namespace Elmetro.Token.Enum
{
    public enum ApplicationType
    {
        Di
    }
}
