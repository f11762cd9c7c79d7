/*
 * Translates between the Elmetro.Di.Api referral types and the AlsaLor types in both directions.
 * The public ConvertToApi overloads map AlsaLor filter and sort enums to their H-prefixed Api
 * counterparts. The public ConvertToCom copies one Api HReqSdbkSnd into a new ReqSdbkSnd and
 * passes each enum field to a private ConvertToCom overload, which the compiler picks by the
 * field's type. Every switch here ends in a default branch, so an unlisted enum value maps to a
 * fallback member instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

using Api = Elmetro.Di.Api;
using Com = AlsaLor;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class ReqSdbkSndTrns
    {
        /// <summary>
        /// Request and Sendback map by name; any other input reaches the default and becomes All.
        /// </summary>
        public static Api.Enum.HReqSdbkTpEnum ConvertToApi(Com.Enum.ReqSdbkTpEnum value)
        {
            switch (value)
            {
                case Com.Enum.ReqSdbkTpEnum.Request:
                    return Api.Enum.HReqSdbkTpEnum.Request;
                case Com.Enum.ReqSdbkTpEnum.Sendback:
                    return Api.Enum.HReqSdbkTpEnum.Sendback;
                default:
                    return Api.Enum.HReqSdbkTpEnum.All;
            }
        }

        /// <summary>
        /// The four statuses and All map by name; anything else, for example Com None, reaches the
        /// default and becomes Api None.
        /// </summary>
        public static Api.Enum.HReqSdbkStatEnum ConvertToApi(Com.Enum.ReqSdbkStatEnum value)
        {
            switch (value)
            {
                case Com.Enum.ReqSdbkStatEnum.Active:
                    return Api.Enum.HReqSdbkStatEnum.Active;
                case Com.Enum.ReqSdbkStatEnum.Completed:
                    return Api.Enum.HReqSdbkStatEnum.Completed;
                case Com.Enum.ReqSdbkStatEnum.Suspended:
                    return Api.Enum.HReqSdbkStatEnum.Suspended;
                case Com.Enum.ReqSdbkStatEnum.Cancelled:
                    return Api.Enum.HReqSdbkStatEnum.Cancelled;
                case Com.Enum.ReqSdbkStatEnum.All:
                    return Api.Enum.HReqSdbkStatEnum.All;
                default:
                    return Api.Enum.HReqSdbkStatEnum.None;
            }
        }

        /// <summary>
        /// Each listed sort key maps to the Api member of the same name; an unlisted key falls back
        /// to Default, which gives the same result as passing Default itself.
        /// </summary>
        public static Api.Enum.HSortStdEnum ConvertToApi(Com.Enum.SortStdEnum value)
        {
            switch (value)
            {
                case Com.Enum.SortStdEnum.Default:
                    return Api.Enum.HSortStdEnum.Default;
                case Com.Enum.SortStdEnum.ReqSdbkTp:
                    return Api.Enum.HSortStdEnum.ReqSdbkTp;
                case Com.Enum.SortStdEnum.ReqSdbkNo:
                    return Api.Enum.HSortStdEnum.ReqSdbkNo;
                case Com.Enum.SortStdEnum.RegDt:
                    return Api.Enum.HSortStdEnum.RegDt;
                case Com.Enum.SortStdEnum.PatNm:
                    return Api.Enum.HSortStdEnum.PatNm;
                case Com.Enum.SortStdEnum.YadmNm:
                    return Api.Enum.HSortStdEnum.YadmNm;
                case Com.Enum.SortStdEnum.ReqSdbkStat:
                    return Api.Enum.HSortStdEnum.ReqSdbkStat;
                default:
                    return Api.Enum.HSortStdEnum.Default;
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise builds a new ReqSdbkSnd in one object
        /// initializer. Most fields copy directly, the five enum fields go through the private
        /// overloads below, and five fields are renamed: RegDt to CreDt, RowNumber to RowNo,
        /// TotalCount to TotCnt, CurrentPageNumber to CurPageNo and RecordCountNumberPerPage to
        /// RowCntPerPage.
        /// </summary>
        public static Com.Model.ReqSdbkSnd ConvertToCom(Api.Model.Referral.HReqSdbkSnd value)
        {
            // A null record yields null, and ReqSdbkSndsTrns stores that null as the matching
            // element of its result array.
            if (value == null)
            {
                return null;
            }

            // Each unqualified ConvertToCom call below resolves at compile time to the private
            // enum overload that matches the source field's type; for example, value.SmitTp
            // selects the HSmitTpEnum overload.
            Com.Model.ReqSdbkSnd retVal = new Com.Model.ReqSdbkSnd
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
                FomVer = value.FomVer,
                PatTelNo = value.PatTelNo,
                SndYadmNm = value.SndYadmNm,
                SndYadmId = value.SndYadmId,
                RcvYadmNm1 = value.RcvYadmNm1,
                RcvYadmId1 = value.RcvYadmId1,
                RcvYadmNm2 = value.RcvYadmNm2,
                RcvYadmId2 = value.RcvYadmId2,
                RcvYadmNm3 = value.RcvYadmNm3,
                RcvYadmId3 = value.RcvYadmId3,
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

            return retVal;
        }

        #region Type_COnvert_From_Api_to_Com
        #region SmitTpEnum_Convert
        /// <summary>
        /// D, E, H and W each map to the same letter; any other Api value becomes None.
        /// </summary>
        private static Com.Enum.SmitTpEnum ConvertToCom(Api.Enum.HSmitTpEnum value)
        {
            switch (value)
            {
                case Api.Enum.HSmitTpEnum.D:
                    return Com.Enum.SmitTpEnum.D;
                case Api.Enum.HSmitTpEnum.E:
                    return Com.Enum.SmitTpEnum.E;
                case Api.Enum.HSmitTpEnum.H:
                    return Com.Enum.SmitTpEnum.H;
                case Api.Enum.HSmitTpEnum.W:
                    return Com.Enum.SmitTpEnum.W;
                default:
                    return Com.Enum.SmitTpEnum.None;
            }
        }
        #endregion


        #region ReSdbkTpEnum_Convert
        /// <summary>
        /// Request and Sendback map by name, but the default returns Request, so an Api All or any
        /// unlisted value reads back as Request. For example, Api All becomes Com Request, and
        /// ConvertToApi then turns it into Api Request, not All.
        /// </summary>
        private static Com.Enum.ReqSdbkTpEnum ConvertToCom(Api.Enum.HReqSdbkTpEnum value)
        {
            switch (value)
            {
                case Api.Enum.HReqSdbkTpEnum.Request:
                    return Com.Enum.ReqSdbkTpEnum.Request;
                case Api.Enum.HReqSdbkTpEnum.Sendback:
                    return Com.Enum.ReqSdbkTpEnum.Sendback;
                default:
                    return Com.Enum.ReqSdbkTpEnum.Request;
            }
        }
        #endregion


        #region VstTpEnum_Convert

        /// <summary>
        /// None, Inpatient and Outpatient map explicitly; the default also yields None, so None and
        /// any unlisted value give the same result.
        /// </summary>
        private static Com.Enum.VstTpEnum ConvertToCom(Api.Enum.HVstTpEnum value)
        {
            switch (value)
            {
                case Api.Enum.HVstTpEnum.None:
                    return Com.Enum.VstTpEnum.None;
                case Api.Enum.HVstTpEnum.Inpatient:
                    return Com.Enum.VstTpEnum.Inpatient;
                case Api.Enum.HVstTpEnum.Outpatient:
                    return Com.Enum.VstTpEnum.Outpatient;
                default:
                    return Com.Enum.VstTpEnum.None;
            }
        }
        #endregion

        #region ReqSdbkStatEnum_Convert
        /// <summary>
        /// The four statuses map by name, while Api None and Api All both fall to the default and
        /// become Com All. Tracing one value: Api None becomes Com All, which ConvertToApi above
        /// turns into Api All.
        /// </summary>
        private static Com.Enum.ReqSdbkStatEnum ConvertToCom(Api.Enum.HReqSdbkStatEnum value)
        {
            switch (value)
            {
                case Api.Enum.HReqSdbkStatEnum.Active:
                    return Com.Enum.ReqSdbkStatEnum.Active;
                case Api.Enum.HReqSdbkStatEnum.Completed:
                    return Com.Enum.ReqSdbkStatEnum.Completed;
                case Api.Enum.HReqSdbkStatEnum.Suspended:
                    return Com.Enum.ReqSdbkStatEnum.Suspended;
                case Api.Enum.HReqSdbkStatEnum.Cancelled:
                    return Com.Enum.ReqSdbkStatEnum.Cancelled;
                default:
                    return Com.Enum.ReqSdbkStatEnum.All;
            }
        }
        #endregion

        #region GenderEnum_Convert
        /// <summary>
        /// Male, Female and Other map by name; any other Api value becomes Unknown.
        /// </summary>
        private static Com.Enum.GenderEnum ConvertToCom(Api.Enum.HGenderEnum value)
        {
            switch (value)
            {
                case Api.Enum.HGenderEnum.Male:
                    return Com.Enum.GenderEnum.Male;
                case Api.Enum.HGenderEnum.Female:
                    return Com.Enum.GenderEnum.Female;
                case Api.Enum.HGenderEnum.Other:
                    return Com.Enum.GenderEnum.Other;
                default:
                    return Com.Enum.GenderEnum.Unknown;
            }
        }
        #endregion
        #endregion

    }
}
