/*
 * Translates a received HReqSdbkRcv from the API into the local ReqSdbkRcv. It also offers public
 * mappers that turn the local type, status and sort enums into their API equivalents. ConvertToCom
 * copies most fields directly, renames several of them, and routes each enum field through a
 * private overload chosen by the API enum type. Every enum mapper compares values one by one and
 * ends in a fallback branch. An unexpected value therefore never throws; it becomes the value
 * named in that branch.
 */
using System;
using System.Linq;
using AlsaLor.Model;
using Elmetro.Di.Api.Model;
using Elmetro.Di.Api.Model.Referral;

using HReqSdbkRcv = Elmetro.Di.Api.Model.Referral.HReqSdbkRcv;
using ReqSdbkRcv = AlsaLor.Model.ReqSdbkRcv;
using HReqSdbkTpEnum = Elmetro.Di.Api.Enum.HReqSdbkTpEnum;
using ReqSdbkTpEnum = AlsaLor.Enum.ReqSdbkTpEnum;
using HReqSdbkStatEnum = Elmetro.Di.Api.Enum.HReqSdbkStatEnum;
using ReqSdbkStatEnum = AlsaLor.Enum.ReqSdbkStatEnum;
using HGenderEnum = Elmetro.Di.Api.Enum.HGenderEnum;
using GenderEnum = AlsaLor.Enum.GenderEnum;
using HSortStdEnum = Elmetro.Di.Api.Enum.HSortStdEnum;
using SortStdEnum = AlsaLor.Enum.SortStdEnum;
using HSmitTpEnum = Elmetro.Di.Api.Enum.HSmitTpEnum;
using SmitTpEnum = AlsaLor.Enum.SmitTpEnum;
using HVstTpEnum = Elmetro.Di.Api.Enum.HVstTpEnum;
using VstTpEnum = AlsaLor.Enum.VstTpEnum;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class ReqSdbkRcvTrns
    {
        /// <summary>
        /// Request and Sendback map one-to-one; anything else becomes All rather than failing.
        /// </summary>
        public static HReqSdbkTpEnum ConvertToApi(ReqSdbkTpEnum value)
        {
            if(value == ReqSdbkTpEnum.Request){return HReqSdbkTpEnum.Request;}
            else if(value == ReqSdbkTpEnum.Sendback){return HReqSdbkTpEnum.Sendback;}
            else{return HReqSdbkTpEnum.All;}
        }
        /// <summary>
        /// All is matched explicitly, so only values outside the five named states fall through to
        /// None.
        /// </summary>
        public static HReqSdbkStatEnum ConvertToApi(ReqSdbkStatEnum value)
        {
            if (value == ReqSdbkStatEnum.Active) { return HReqSdbkStatEnum.Active; }
            else if (value == ReqSdbkStatEnum.Completed) { return HReqSdbkStatEnum.Completed; }
            else if (value == ReqSdbkStatEnum.Suspended) { return HReqSdbkStatEnum.Suspended; }
            else if (value == ReqSdbkStatEnum.Cancelled) { return HReqSdbkStatEnum.Cancelled; }
            else if (value == ReqSdbkStatEnum.All) { return HReqSdbkStatEnum.All; }
            else { return HReqSdbkStatEnum.None; }
        }
        /// <summary>
        /// Seven sort values map one-to-one, and Default is both a match and the fallback.
        /// </summary>
        public static HSortStdEnum ConvertToApi(SortStdEnum value)
        {
            if (value == SortStdEnum.Default) { return HSortStdEnum.Default; }
            else if (value == SortStdEnum.ReqSdbkTp) { return HSortStdEnum.ReqSdbkTp; }
            else if (value == SortStdEnum.ReqSdbkNo) { return HSortStdEnum.ReqSdbkNo; }
            else if (value == SortStdEnum.RegDt) { return HSortStdEnum.RegDt; }
            else if (value == SortStdEnum.PatNm) { return HSortStdEnum.PatNm; }
            else if (value == SortStdEnum.YadmNm) { return HSortStdEnum.YadmNm; }
            else if (value == SortStdEnum.ReqSdbkStat) { return HSortStdEnum.ReqSdbkStat; }
            else { return HSortStdEnum.Default; } //입력되지 않았을 경우 기본값으로 넘어감
        }
        /// <summary>
        /// Field names differ between the models: RegDt becomes CreDt, RowNumber becomes RowNo,
        /// TotalCount becomes TotCnt, CurrentPageNumber becomes CurPageNo and
        /// RecordCountNumberPerPage becomes RowCntPerPage. Patient name, phone and doctor name are
        /// copied directly, not through HumnTrns or CttTrns. The department codes and names are
        /// copied unchanged as well.
        /// </summary>
        public static ReqSdbkRcv ConvertToCom(HReqSdbkRcv value)
        {
            if (value == null) { return null; }
            else
            {
                return new ReqSdbkRcv
                {
                    ReqSdbkRlyNo = value.ReqSdbkRlyNo,
                    ReqSdbkNo = value.ReqSdbkNo,
                    ResrId = value.ResrId,
                    ResrVerNo = value.ResrVerNo,
                    ReqSdbkTp = ConvertToCom(value.ReqSdbkTp),
                    ReqSdbkStat = ConvertToCom(value.ReqSdbkStat),
                    CreDt = value.RegDt,
                    SmitTp = ConvertToCom(value.SmitTp),
                    PatNm = value.PatNm,
                    PatGender = ConvertToCom(value.PatGender),
                    PatBth = value.PatBth,
                    PatTelNo = value.PatTelNo,
                    FomVer = value.FomVer,
                    SndYadmNm = value.SndYadmNm,
                    SndYadmId = value.SndYadmId,
                    RcvYadmNm = value.RcvYadmNm,
                    RcvYadmId = value.RcvYadmId,
                    VstTp = ConvertToCom(value.VstTp),
                    LcsNo = value.LcsNo,
                    DrNm = value.DrNm,
                    Rmk = value.Rmk,
                    RowNo = value.RowNumber,
                    TotCnt = value.TotalCount,
                    CurPageNo = value.CurrentPageNumber,
                    RowCntPerPage = value.RecordCountNumberPerPage,
                    DeptCd = value.DeptCd,
                    DeptNm = value.DeptNm,
                    DeptDtlCd = value.DeptDtlCd,
                    DeptDtlNm = value.DeptDtlNm
                };
            }
        }
        /// <summary>
        /// Mirror of the outbound type mapper: unmatched values become All.
        /// </summary>
        private static ReqSdbkTpEnum ConvertToCom(HReqSdbkTpEnum value)
        {
            if (value == HReqSdbkTpEnum.Request) { return ReqSdbkTpEnum.Request; }
            else if (value == HReqSdbkTpEnum.Sendback) { return ReqSdbkTpEnum.Sendback; }
            else { return ReqSdbkTpEnum.All; }
        }
        /// <summary>
        /// D, E, H and W map one-to-one; any other value becomes None.
        /// </summary>
        private static SmitTpEnum ConvertToCom(HSmitTpEnum value)
        {
            if (value == HSmitTpEnum.D) { return SmitTpEnum.D; }
            else if (value == HSmitTpEnum.E) { return SmitTpEnum.E; }
            else if (value == HSmitTpEnum.H) { return SmitTpEnum.H; }
            else if (value == HSmitTpEnum.W) { return SmitTpEnum.W; }
            else { return SmitTpEnum.None; }
        }
        /// <summary>
        /// Same rule as the outbound status mapper: the five named states map one-to-one and the
        /// rest become None.
        /// </summary>
        private static ReqSdbkStatEnum ConvertToCom(HReqSdbkStatEnum value)
        {
            if (value == HReqSdbkStatEnum.Active) { return ReqSdbkStatEnum.Active; }
            else if (value == HReqSdbkStatEnum.Completed) { return ReqSdbkStatEnum.Completed; }
            else if (value == HReqSdbkStatEnum.Suspended) { return ReqSdbkStatEnum.Suspended; }
            else if (value == HReqSdbkStatEnum.Cancelled) { return ReqSdbkStatEnum.Cancelled; }
            else if (value == HReqSdbkStatEnum.All) { return ReqSdbkStatEnum.All; }
            else { return ReqSdbkStatEnum.None; }
        }
        /// <summary>
        /// None, Inpatient and Outpatient map one-to-one, and any other value also lands on None. A
        /// None result therefore cannot tell an explicit None from an unmatched value.
        /// </summary>
        private static VstTpEnum ConvertToCom(HVstTpEnum value)
        {
            if (value == HVstTpEnum.None) { return VstTpEnum.None; }
            else if (value == HVstTpEnum.Inpatient) { return VstTpEnum.Inpatient; }
            else if (value == HVstTpEnum.Outpatient) { return VstTpEnum.Outpatient; }
            else { return VstTpEnum.None; }
        }
        /// <summary>
        /// Male, Female and Other map one-to-one; everything else becomes Unknown, the same as in
        /// PtntTrns.
        /// </summary>
        private static GenderEnum ConvertToCom(HGenderEnum value)
        {
            if (value == HGenderEnum.Male) { return GenderEnum.Male; }
            else if (value == HGenderEnum.Female) { return GenderEnum.Female; }
            else if (value == HGenderEnum.Other) { return GenderEnum.Other; }
            else { return GenderEnum.Unknown; }
        }
    }
}
