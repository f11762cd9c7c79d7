/*
 * Holds a regular expression matching an eight-digit yyyyMMdd date with years 1900 to 2099 at the
 * end of a string.
 */
using System;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Constant
{
    [Guid("82DD6F10-47C7-4500-98DE-6697DA708200")]
    public class DatePattern
    {
        public const string YYYYMMDD = @"(((19|20)\d\d)(0[1-9]|1[0-2])((0|1)[0-9]|2[0-9]|3[0-1]))$";
    }
}
