/*
 * Gender values without string codes; Unknown is 0, the default.
 */
using System;


namespace Elmetro.Di.Api.Enum
{
    public enum HGenderEnum
    {
        Unknown,
        Male,
        Female,
        Other
    }
}
