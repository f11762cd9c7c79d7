/*
 * Translates local request-status and send/receive-type enums into their API counterparts. It also
 * reads string values attached to enum members as attributes, using reflection. Each Convert
 * overload compares against the listed members in turn and falls back to a default when none
 * match.
 */
using System;
using System.Linq;
using System.Reflection;

using AlsaLor.ElementModel;
using AlsaLor.Model;
using Apis = Elmetro.Di.Api.Enum;
using Coms = AlsaLor.Enum;

namespace AlsaLor.Extension
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class EnumExtension
    {
        
        #region 요청서 상태
        
        /// <summary>
        /// Matches by member name. None is mapped explicitly, and any unlisted value also falls
        /// back to HReqSdbkStatEnum.None.
        /// </summary>
        public static Apis.HReqSdbkStatEnum Convert(AlsaLor.Enum.ReqSdbkStatEnum reqSdbkStat)
        {
            if (reqSdbkStat == Coms.ReqSdbkStatEnum.Active)
                return Apis.HReqSdbkStatEnum.Active;
            if (reqSdbkStat == Coms.ReqSdbkStatEnum.All)
                return Apis.HReqSdbkStatEnum.All;
            if (reqSdbkStat == Coms.ReqSdbkStatEnum.Cancelled)
                return Apis.HReqSdbkStatEnum.Cancelled;
            if (reqSdbkStat == Coms.ReqSdbkStatEnum.Completed)
                return Apis.HReqSdbkStatEnum.Completed;
            if (reqSdbkStat == Coms.ReqSdbkStatEnum.None)
                return Apis.HReqSdbkStatEnum.None;
            if (reqSdbkStat == Coms.ReqSdbkStatEnum.Suspended)
                return Apis.HReqSdbkStatEnum.Suspended;

            return Apis.HReqSdbkStatEnum.None;
        }
        

        #endregion

        #region 진료의뢰서 SndRcvTp
        
        /// <summary>
        /// Unlike the status mapping, an unmatched value falls back to All rather than None.
        /// </summary>
        public static Apis.HSndRcvTpEnum Convert(AlsaLor.Enum.SndRcvTpEnum sndRcvTp)
        {
            if (sndRcvTp == Coms.SndRcvTpEnum.All)
                return Apis.HSndRcvTpEnum.All;
            if (sndRcvTp == Coms.SndRcvTpEnum.Receiving)
                return Apis.HSndRcvTpEnum.Receiving;
            if (sndRcvTp == Coms.SndRcvTpEnum.Sending)
                return Apis.HSndRcvTpEnum.Sending;

            return Apis.HSndRcvTpEnum.All;
        }

        #endregion

        /// <summary>
        /// Finds the enum field whose name equals value.ToString() and returns the Value of the
        /// first EnumStringValue attribute on it. It returns null when the member has no such
        /// attribute. The value must be a defined member, because GetField needs a field with that
        /// exact name.
        /// </summary>
        public static String ToStringValue(System.Enum value)
        {
            String lReturn = null;

            object[] attrs = value.GetType().GetField(value.ToString())
                .GetCustomAttributes(typeof(EnumStringValue), false) as EnumStringValue[];
            if (attrs.Length > 0)
                lReturn = ((EnumStringValue)attrs[0]).Value;
            
            return lReturn;
        }

        /// <summary>
        /// Same lookup as ToStringValue, but it reads EnumDisplayValue and returns null when the
        /// attribute is absent.
        /// </summary>
        public static String ToDisplayValue(System.Enum value)
        {
            String lReturn = null;

            object[] attrs = value.GetType().GetField(value.ToString())
                .GetCustomAttributes(typeof(EnumDisplayValue), false) as EnumDisplayValue[];
            if (attrs.Length > 0)
                lReturn = ((EnumDisplayValue)attrs[0]).Value;
            
            return lReturn;
        }

    }
}
