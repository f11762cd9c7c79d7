/*
 * Converts a ChrgDr record between the local model and the API's HChrgDr, in both directions.
 * LcsNo and License are copied directly. The name is handed to HumnTrns, which splits it into
 * family and given parts on the way out and joins them again on the way back. A null input yields
 * null in either direction. The private gender mappers translate between the two gender enums and
 * send any value outside Female, Male and Other to Unknown.
 */
using System;
using Elmetro.Di.Api.Model.Referral;
using HChrgDr = Elmetro.Di.Api.Model.Referral.HChrgDr;
using ChrgDr = AlsaLor.Model.ChrgDr;
using Com = AlsaLor;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class ChrgDrTrns
    {
        /// <summary>
        /// An empty or null DrNm becomes a null Name, because HumnTrns returns null for it.
        /// </summary>
        public static HChrgDr ConvertToApi(ChrgDr value)
        {
            if (value == null) { return null; }
            else
            {
                return new HChrgDr
                {
                    License = value.LcsNo,
                    Name = HumnTrns.ConvertToApi(value.DrNm)
                };
            }
        }
        private static Elmetro.Di.Api.Enum.HGenderEnum ConvertToApi(Com.Enum.GenderEnum value)
        {
            if (value == AlsaLor.Enum.GenderEnum.Female) { return Elmetro.Di.Api.Enum.HGenderEnum.Female; }
            else if (value == AlsaLor.Enum.GenderEnum.Male) { return Elmetro.Di.Api.Enum.HGenderEnum.Male; }
            else if (value == AlsaLor.Enum.GenderEnum.Other) { return Elmetro.Di.Api.Enum.HGenderEnum.Other; }
            else { return Elmetro.Di.Api.Enum.HGenderEnum.Unknown; }
        }
        /// <summary>
        /// Reverse of ConvertToApi. A null Name gives a null DrNm; otherwise the family and given
        /// parts are concatenated.
        /// </summary>
        public static ChrgDr ConvertToCom(HChrgDr value)
        {
            if (value == null) { return null; }
            else
            {
                return new ChrgDr
                {
                    LcsNo = value.License,
                    DrNm = HumnTrns.ConvertToCom(value.Name)
                };
            }
        }
        private static AlsaLor.Enum.GenderEnum ConvertToCom(Elmetro.Di.Api.Enum.HGenderEnum value)
        {
            if (value == Elmetro.Di.Api.Enum.HGenderEnum.Female) { return AlsaLor.Enum.GenderEnum.Female; }
            else if (value == Elmetro.Di.Api.Enum.HGenderEnum.Male) { return AlsaLor.Enum.GenderEnum.Male; }
            else if (value == Elmetro.Di.Api.Enum.HGenderEnum.Other) { return AlsaLor.Enum.GenderEnum.Other; }
            else { return AlsaLor.Enum.GenderEnum.Unknown; }
        }
    }
}
