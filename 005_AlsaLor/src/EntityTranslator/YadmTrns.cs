/*
 * Converts a Yadm record between the local model and the API's HYadm in both directions. Code,
 * Name, State and City are copied directly, and TelNo and Addr pair with Telecom and Address.
 * SndRcvYadmTp goes through a private enum mapper. A null input gives null in either direction.
 */
using System;
using HYadm = Elmetro.Di.Api.Model.Referral.HYadm;
using Yadm = AlsaLor.Model.Yadm;
using HYadmTpEnum = Elmetro.Di.Api.Enum.HYadmTpEnum;
using YadmTpEnum = AlsaLor.Enum.YadmTpEnum;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class YadmTrns
    {
        /// <summary>
        /// The telephone value is assigned directly, without the CttTrns wrapping used for
        /// patients.
        /// </summary>
        public static HYadm ConvertToApi(Yadm value)
        {
            if (value == null) { return null; }
            else
            {
                return new HYadm
                {
                    Code = value.Code,
                    Name = value.Name,
                    State = value.State,
                    City = value.City,
                    Telecom = value.TelNo,
                    Address = value.Addr,
                    YadmTpEnum = ConvertToApi(value.SndRcvYadmTp)
                };
            }
        }
        /// <summary>
        /// Recipient and Request map one-to-one; any other value becomes None.
        /// </summary>
        private static HYadmTpEnum ConvertToApi(YadmTpEnum value)
        {
            if (value == YadmTpEnum.Recipient) { return HYadmTpEnum.Recipient; }
            else if (value == YadmTpEnum.Request) { return HYadmTpEnum.Request; }
            else { return HYadmTpEnum.None; }
        }
        public static Yadm ConvertToCom(HYadm value)
        {
            if (value == null) { return null; }
            else
            {
                return new Yadm
                {
                    Code = value.Code,
                    Name = value.Name,
                    State = value.State,
                    City = value.City,
                    TelNo = value.Telecom,
                    Addr = value.Address,
                    SndRcvYadmTp = ConvertToCom(value.YadmTpEnum)
                };
            }
        }
        /// <summary>
        /// Mirror of the outbound mapper: unmatched API values become None, so an unknown type and
        /// an explicit None look the same locally.
        /// </summary>
        private static YadmTpEnum ConvertToCom(HYadmTpEnum value)
        {
            if (value == HYadmTpEnum.Recipient) { return YadmTpEnum.Recipient; }
            else if (value == HYadmTpEnum.Request) { return YadmTpEnum.Request; }
            else { return YadmTpEnum.None; }
        }
    }
}
