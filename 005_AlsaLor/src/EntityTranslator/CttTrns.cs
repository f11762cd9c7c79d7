/*
 * Wraps a bare telephone string into the API's HTelecom contact point and unwraps it again.
 * Outbound, the number is always tagged with the Phone system and the Mobile use by passing those
 * local enum values through the private enum mappers. Inbound, only Value is kept, and the system
 * and use are dropped. A null or empty string gives null outbound; a null HTelecom gives null
 * inbound. The private mappers translate the contact system and use enums value by value in each
 * direction.
 */
using System;
using Elmetro.Di.Api.Model.HElement;
using HCttTpEnum = Elmetro.Di.Api.Enum.HContactPointSystemEnum;
using HCttPcEnum = Elmetro.Di.Api.Enum.HContactPointUseEnum;
using CttTpEnum = AlsaLor.Enum.CttTpEnum;
using CttPcEnum = AlsaLor.Enum.CttPcEnum;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class CttTrns
    {
        /// <summary>
        /// An empty string is treated like null, so this never builds an HTelecom with an empty
        /// Value. For example, "12345" becomes System Phone, Value "12345", Use Mobile.
        /// </summary>
        public static HTelecom ConvertToApi(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            else
            {
                return new HTelecom
                {
                    System = CttTrns.ConvertToApi(CttTpEnum.Phone),
                    Value = value,
                    Use = CttTrns.ConvertToApi(CttPcEnum.Mobile)
                };
            }
        }
        /// <summary>
        /// Six system values map one-to-one; any other value becomes Other.
        /// </summary>
        private static HCttTpEnum ConvertToApi(AlsaLor.Enum.CttTpEnum value)
        {
            if (value == AlsaLor.Enum.CttTpEnum.Email) { return HCttTpEnum.Email; }
            else if (value == AlsaLor.Enum.CttTpEnum.Fax) { return HCttTpEnum.Fax; }
            else if (value == AlsaLor.Enum.CttTpEnum.Pager) { return HCttTpEnum.Pager; }
            else if (value == AlsaLor.Enum.CttTpEnum.Phone) { return HCttTpEnum.Phone; }
            else if (value == AlsaLor.Enum.CttTpEnum.Sms) { return HCttTpEnum.Sms; }
            else if (value == AlsaLor.Enum.CttTpEnum.Url) { return HCttTpEnum.Url; }
            else { return HCttTpEnum.Other; }
        }
        /// <summary>
        /// Unmatched use values fall back to Work, the same result as an explicit Work.
        /// </summary>
        private static HCttPcEnum ConvertToApi(CttPcEnum value)
        {
            if (value == CttPcEnum.Home) { return HCttPcEnum.Home; }
            else if (value == CttPcEnum.Mobile){ return HCttPcEnum.Mobile; }
            else if (value == CttPcEnum.Old){ return HCttPcEnum.Old; }
            else if (value == CttPcEnum.Temp) { return HCttPcEnum.Temp; }
            else if (value == CttPcEnum.Work) {return HCttPcEnum.Work; }
            else { return HCttPcEnum.Work; }
        }
        /// <summary>
        /// Returns only the Value string. An HTelecom with system Email or use Home therefore comes
        /// back looking the same as a mobile phone number.
        /// </summary>
        public static string ConvertToCom(HTelecom value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return value.Value;
            }
        }
        /// <summary>
        /// Only Email, Fax, Pager, Phone and Sms are matched. Every other API value, Url included,
        /// becomes Other.
        /// </summary>
        private static CttTpEnum ConvertToCom(HCttTpEnum value)
        {
            if (value == HCttTpEnum.Email) { return CttTpEnum.Email; }
            else if (value == HCttTpEnum.Fax) { return CttTpEnum.Fax; }
            else if (value == HCttTpEnum.Pager) { return CttTpEnum.Pager; }
            else if (value == HCttTpEnum.Phone) { return CttTpEnum.Phone; }
            else if (value == HCttTpEnum.Sms) { return CttTpEnum.Sms; }
            else { return CttTpEnum.Other; }
        }
        /// <summary>
        /// Mirrors the outbound use mapper: five values map one-to-one and anything else becomes
        /// Work.
        /// </summary>
        private static CttPcEnum ConvertToCom(HCttPcEnum value)
        {
            if (value == HCttPcEnum.Home) { return CttPcEnum.Home; }
            else if (value == HCttPcEnum.Mobile) { return CttPcEnum.Mobile; }
            else if (value == HCttPcEnum.Old) { return CttPcEnum.Old; }
            else if (value == HCttPcEnum.Temp) { return CttPcEnum.Temp; }
            else if (value == HCttPcEnum.Work) { return CttPcEnum.Work; }
            else { return CttPcEnum.Work; }
        }
    }
}
