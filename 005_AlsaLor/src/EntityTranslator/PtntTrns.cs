/*
 * Converts a patient between the local Ptnt and the API's HPtnt in both directions. Ssn and Bth
 * are copied directly. The name goes through HumnTrns (split or rejoined), the phone goes through
 * CttTrns (wrapped as a mobile phone or unwrapped to its number), and the gender goes through the
 * private enum mappers. A null patient gives null either way.
 */
using System;
using HPtnt = Elmetro.Di.Api.Model.Referral.HPtnt;
using Ptnt = AlsaLor.Model.Ptnt;
using HGenderEnum = Elmetro.Di.Api.Enum.HGenderEnum;
using GenderEnum = AlsaLor.Enum.GenderEnum;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class PtntTrns
    {
        /// <summary>
        /// An empty Name or TelNo yields null on the API object rather than an empty element, since
        /// the helper translators return null for them.
        /// </summary>
        public static HPtnt ConvertToApi(Ptnt value)
        {
            if (value == null) { return null; }
            else
            {
                return new HPtnt
                {
                    Ssn = value.Ssn,
                    Name = HumnTrns.ConvertToApi(value.Name),
                    Gender = ConvertToApi(value.Gender),
                    Bth = value.Bth,
                    TelNo = CttTrns.ConvertToApi(value.TelNo)
                };
            }
        }
        /// <summary>
        /// Female, Male and Other map one-to-one; any other value becomes Unknown.
        /// </summary>
        private static HGenderEnum ConvertToApi(GenderEnum value)
        {
            if (value == GenderEnum.Female) { return HGenderEnum.Female; }
            else if (value == GenderEnum.Male) { return HGenderEnum.Male; }
            else if (value == GenderEnum.Other) { return HGenderEnum.Other; }
            else { return HGenderEnum.Unknown; }
        }
        /// <summary>
        /// CttTrns drops a telecom's system and use inbound, so only the phone number survives a
        /// round trip.
        /// </summary>
        public static Ptnt ConvertToCom(HPtnt value)
        {
            if (value == null) { return null; }
            else
            {
                return new Ptnt
                {
                    Ssn = value.Ssn,
                    Name = HumnTrns.ConvertToCom(value.Name),
                    Gender = ConvertToCom(value.Gender),
                    Bth = value.Bth,
                    TelNo = CttTrns.ConvertToCom(value.TelNo)
                };
            }
        }
        /// <summary>
        /// Same rule as the outbound mapper: three values map one-to-one and the rest become
        /// Unknown.
        /// </summary>
        private static GenderEnum ConvertToCom(HGenderEnum value)
        {
            if (value == HGenderEnum.Female) { return GenderEnum.Female; }
            else if (value == HGenderEnum.Male) { return GenderEnum.Male; }
            else if (value == HGenderEnum.Other) { return GenderEnum.Other; }
            else { return GenderEnum.Unknown; }
        }
    }
}
