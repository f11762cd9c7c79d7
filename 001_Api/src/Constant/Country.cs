/*
 * Holds constants for Korea's country name, written in Korean, and its three-letter code.
 */
using System;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Constant
{
    [Guid("D7D1C86B-1620-498D-963A-77B49B3677C4")]
    public class Country
    {
        public const string KOREA_NAME = "대한민국";
        public const string KOREA_CODE = "KOR";
    }
}
