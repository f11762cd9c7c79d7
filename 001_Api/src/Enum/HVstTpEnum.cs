/*
 * Lists visit kinds; every value except None carries a string code.
 */
using System;

using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    public enum HVstTpEnum
    {
        None,
        [EnumStringValue("1")] Inpatient, //입원
        [EnumStringValue("2")] Outpatient //외래
    }
}
