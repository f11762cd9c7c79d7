/*
 * Converts a referral record between AlsaLor's Sdbk and the Api's HSdbk in both directions, with
 * mirrored code paths. Each public method returns null for null input and copies scalar fields
 * directly. It hands each nested object or collection to its own translator class (PtntTrns,
 * ChrgDrTrns, YadmsTrns, DeptTrns, YadmTrns, SickTrns, ApndFilesTrns) and maps each enum field
 * through a private overload in this class. The enum switches fall back to None for any value they
 * do not list.
 */
using System;
using System.Runtime.InteropServices;

using Api = Elmetro.Di.Api;
using Com = AlsaLor;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkTrns
    {
        /// <summary>
        /// Returns null for a null Sdbk; otherwise builds a new HSdbk. Unqualified ConvertToApi
        /// calls resolve by argument type to the private enum overloads below, while qualified
        /// calls go to the other translator classes.
        /// </summary>
        public static Api.Model.Referral.HSdbk ConvertToApi(Com.Model.Sdbk value)
        {
            if (value == null)
            {
                return null;
            }

            // ReqSdbkRlyNo becomes the Api Id, and ConvertToCom copies it back, so the key
            // survives a round trip. SndDept and SndDeptDtl both pass through
            // DeptTrns.ConvertToApi and differ only in their source field. The fields from
            // DiagRcdApndYn to CotntRstrcYn are copied unchanged, and DiagSdbkNonCliRsTxt is
            // copied without regard to the DiagSdbkNonCliRs value.
            Api.Model.Referral.HSdbk retVal = new Api.Model.Referral.HSdbk
            {
                Id = value.ReqSdbkRlyNo,
                ReqSdbkStat = ConvertToApi(value.ReqSdbkStat),
                Ptnt = AlsaLor.EntityTranslator.PtntTrns.ConvertToApi(value.Ptnt),
                ChrgDr = AlsaLor.EntityTranslator.ChrgDrTrns.ConvertToApi(value.ChrgDr),
                RcvYadms = AlsaLor.EntityTranslator.YadmsTrns.ConvertToApi(value.RcvYadms),
                SndDept = AlsaLor.EntityTranslator.DeptTrns.ConvertToApi(value.SndDept),
                SndDeptDtl = AlsaLor.EntityTranslator.DeptTrns.ConvertToApi(value.SndDeptDtl),
                SndYadm = AlsaLor.EntityTranslator.YadmTrns.ConvertToApi(value.SndYadm),
                Sick = AlsaLor.EntityTranslator.SickTrns.ConvertToApi(value.Sick),
                ApndFiles = AlsaLor.EntityTranslator.ApndFilesTrns.ConvertToApi(value.ApndFiles),

                ReqSdbkNo = value.ReqSdbkNo,
                VstTp = ConvertToApi(value.VstTp),
                DiagSdbkCliRs = ConvertToApi(value.DiagSdbkCliRs),
                DiagSdbkNonCliRs = ConvertToApi(value.DiagSdbkNonCliRs),
                DiagSdbkNonCliRsTxt = value.DiagSdbkNonCliRsTxt,
                SdbkTp = ConvertToApi(value.SdbkTp),

                DiagRcdApndYn = value.DiagRcdApndYn,
                TstRstApndYn = value.TstRstApndYn,
                ImgApndYn = value.ImgApndYn,
                EtcApndYn = value.EtcApndYn,
                EtcApndTxt = value.EtcApndTxt,
                PatStatDiagOpinTxt = value.PatStatDiagOpinTxt,
                EtcDlvrTxt = value.EtcDlvrTxt,
                CotntRstrcYn = value.CotntRstrcYn
            };

            return retVal;
        }


        #region Type_Convert_From_Com_to_Api
        /// <summary>
        /// Inpatient and Outpatient map by name; None and any unlisted value go through the default
        /// to Api None.
        /// </summary>
        private static Api.Enum.HVstTpEnum ConvertToApi(Com.Enum.VstTpEnum value)
        {
            switch (value)
            {
                case Com.Enum.VstTpEnum.Inpatient:
                    return Api.Enum.HVstTpEnum.Inpatient;
                case Com.Enum.VstTpEnum.Outpatient:
                    return Api.Enum.HVstTpEnum.Outpatient;
                default:
                    return Api.Enum.HVstTpEnum.None;
            }
        }

        /// <summary>
        /// PostSurgery and GeneralManagement map by name; every other value, None included, becomes
        /// Api None.
        /// </summary>
        private static Api.Enum.HDiagSdbkCliRsEnum ConvertToApi(Com.Enum.DiagSdbkCliRsEnum value)
        {
            switch (value)
            {
                case Com.Enum.DiagSdbkCliRsEnum.PostSurgery:
                    return Api.Enum.HDiagSdbkCliRsEnum.PostSurgery;
                case Com.Enum.DiagSdbkCliRsEnum.GeneralManagement:
                    return Api.Enum.HDiagSdbkCliRsEnum.GeneralManagement;
                default:
                    return Api.Enum.HDiagSdbkCliRsEnum.None;
            }
        }

        /// <summary>
        /// OutOfService, Request and Etc map by name; None and any unlisted value become Api None.
        /// </summary>
        private static Api.Enum.HDiagSdbkNonCliRsEnum ConvertToApi(Com.Enum.DiagSdbkNonCliRsEnum value)
        {
            switch (value)
            {
                case Com.Enum.DiagSdbkNonCliRsEnum.OutOfService:
                    return Api.Enum.HDiagSdbkNonCliRsEnum.OutOfService;
                case Com.Enum.DiagSdbkNonCliRsEnum.Request:
                    return Api.Enum.HDiagSdbkNonCliRsEnum.Request;
                case Com.Enum.DiagSdbkNonCliRsEnum.Etc:
                    return Api.Enum.HDiagSdbkNonCliRsEnum.Etc;
                default:
                    return Api.Enum.HDiagSdbkNonCliRsEnum.None;
            }
        }

        /// <summary>
        /// ReturnInpatient, ReturnOutPatient and TransferOutpatient map by name; anything else
        /// becomes Api None.
        /// </summary>
        private static Api.Enum.HSdbkTpEnum ConvertToApi(Com.Enum.SdbkTpEnum value)
        {
            switch(value)
            {
                case Com.Enum.SdbkTpEnum.ReturnInpatient:
                    return Api.Enum.HSdbkTpEnum.ReturnInpatient;
                case Com.Enum.SdbkTpEnum.ReturnOutPatient:
                    return Api.Enum.HSdbkTpEnum.ReturnOutPatient;
                case Com.Enum.SdbkTpEnum.TransferOutpatient:
                    return Api.Enum.HSdbkTpEnum.TransferOutpatient;
                default:
                    return Api.Enum.HSdbkTpEnum.None;
            }
        }

        /// <summary>
        /// All six named statuses, None and All included, map to their namesakes, so the default
        /// catches only values not listed here. This differs from ReqSdbkSndTrns, whose Api-to-Com
        /// mapping folds None into All.
        /// </summary>
        private static Api.Enum.HReqSdbkStatEnum ConvertToApi(Com.Enum.ReqSdbkStatEnum value)
        {
            switch (value)
            {
                case Com.Enum.ReqSdbkStatEnum.Active:
                    return Api.Enum.HReqSdbkStatEnum.Active;
                case Com.Enum.ReqSdbkStatEnum.All:
                    return Api.Enum.HReqSdbkStatEnum.All;
                case Com.Enum.ReqSdbkStatEnum.Cancelled:
                    return Api.Enum.HReqSdbkStatEnum.Cancelled;
                case Com.Enum.ReqSdbkStatEnum.Completed:
                    return Api.Enum.HReqSdbkStatEnum.Completed;
                case Com.Enum.ReqSdbkStatEnum.None: 
                    return Api.Enum.HReqSdbkStatEnum.None;
                case Com.Enum.ReqSdbkStatEnum.Suspended:
                    return Api.Enum.HReqSdbkStatEnum.Suspended;
                default:
                    return Api.Enum.HReqSdbkStatEnum.None;
            }
        }
        #endregion


        /// <summary>
        /// Mirrors ConvertToApi: null gives null, Id goes back to ReqSdbkRlyNo, nested parts go to
        /// the same translator classes' ConvertToCom, and enum fields go to the private
        /// ConvertToCom overloads below.
        /// </summary>
        public static Com.Model.Sdbk ConvertToCom(Api.Model.Referral.HSdbk value)
        {
            if (value == null)
            {
                return null;
            }

            // For example, an HSdbk whose VstTp is Inpatient and whose SdbkTp is not one of the
            // three listed kinds yields a Sdbk with VstTp Inpatient and SdbkTp None. Its text and
            // Yn fields are copied as they stand.
            Com.Model.Sdbk retVal = new Com.Model.Sdbk 
            {
                ReqSdbkRlyNo = value.Id,
                ReqSdbkStat = ConvertToCom(value.ReqSdbkStat),
                Ptnt = AlsaLor.EntityTranslator.PtntTrns.ConvertToCom(value.Ptnt),
                ChrgDr = AlsaLor.EntityTranslator.ChrgDrTrns.ConvertToCom(value.ChrgDr),
                RcvYadms = AlsaLor.EntityTranslator.YadmsTrns.ConvertToCom(value.RcvYadms),
                SndDept = AlsaLor.EntityTranslator.DeptTrns.ConvertToCom(value.SndDept),
                SndDeptDtl = AlsaLor.EntityTranslator.DeptTrns.ConvertToCom(value.SndDeptDtl),
                SndYadm = AlsaLor.EntityTranslator.YadmTrns.ConvertToCom(value.SndYadm),
                Sick = AlsaLor.EntityTranslator.SickTrns.ConvertToCom(value.Sick),
                ApndFiles = AlsaLor.EntityTranslator.ApndFilesTrns.ConvertToCom(value.ApndFiles),

                ReqSdbkNo = value.ReqSdbkNo,
                VstTp = ConvertToCom(value.VstTp),
                DiagSdbkCliRs = ConvertToCom(value.DiagSdbkCliRs),
                DiagSdbkNonCliRs = ConvertToCom(value.DiagSdbkNonCliRs),
                DiagSdbkNonCliRsTxt = value.DiagSdbkNonCliRsTxt,
                SdbkTp = ConvertToCom(value.SdbkTp),

                DiagRcdApndYn = value.DiagRcdApndYn,
                TstRstApndYn = value.TstRstApndYn,
                ImgApndYn = value.ImgApndYn,
                EtcApndYn = value.EtcApndYn,
                EtcApndTxt = value.EtcApndTxt,
                PatStatDiagOpinTxt = value.PatStatDiagOpinTxt,
                EtcDlvrTxt = value.EtcDlvrTxt,
                CotntRstrcYn = value.CotntRstrcYn
            };

            return retVal;
        }


        #region Type_Convert_From_Api_to_Com
        /// <summary>
        /// Inpatient and Outpatient map by name; Api None and any unlisted value become Com None.
        /// </summary>
        private static Com.Enum.VstTpEnum ConvertToCom(Api.Enum.HVstTpEnum value)
        {
            switch (value)
            {
                case Api.Enum.HVstTpEnum.Inpatient:
                    return Com.Enum.VstTpEnum.Inpatient;
                case Api.Enum.HVstTpEnum.Outpatient:
                    return Com.Enum.VstTpEnum.Outpatient;
                default:
                    return Com.Enum.VstTpEnum.None;
            }
        }

        /// <summary>
        /// PostSurgery and GeneralManagement map by name; every other value becomes Com None.
        /// </summary>
        private static Com.Enum.DiagSdbkCliRsEnum ConvertToCom(Api.Enum.HDiagSdbkCliRsEnum value)
        {
            switch (value)
            {
                case Api.Enum.HDiagSdbkCliRsEnum.PostSurgery:
                    return Com.Enum.DiagSdbkCliRsEnum.PostSurgery;
                case Api.Enum.HDiagSdbkCliRsEnum.GeneralManagement:
                    return Com.Enum.DiagSdbkCliRsEnum.GeneralManagement;
                default:
                    return Com.Enum.DiagSdbkCliRsEnum.None;
            }
        }

        /// <summary>
        /// OutOfService, Request and Etc map by name; any other value becomes Com None.
        /// </summary>
        private static Com.Enum.DiagSdbkNonCliRsEnum ConvertToCom(Api.Enum.HDiagSdbkNonCliRsEnum value)
        {
            switch (value)
            {
                case Api.Enum.HDiagSdbkNonCliRsEnum.OutOfService:
                    return Com.Enum.DiagSdbkNonCliRsEnum.OutOfService;
                case Api.Enum.HDiagSdbkNonCliRsEnum.Request:
                    return Com.Enum.DiagSdbkNonCliRsEnum.Request;
                case Api.Enum.HDiagSdbkNonCliRsEnum.Etc:
                    return Com.Enum.DiagSdbkNonCliRsEnum.Etc;
                default:
                    return Com.Enum.DiagSdbkNonCliRsEnum.None;
            }
        }

        /// <summary>
        /// The three listed kinds map by name; anything else becomes Com None, which the
        /// ConvertToApi overload above turns back into Api None.
        /// </summary>
        private static Com.Enum.SdbkTpEnum ConvertToCom(Api.Enum.HSdbkTpEnum value)
        {
            switch (value)
            {
                case Api.Enum.HSdbkTpEnum.ReturnInpatient:
                    return Com.Enum.SdbkTpEnum.ReturnInpatient;
                case Api.Enum.HSdbkTpEnum.ReturnOutPatient:
                    return Com.Enum.SdbkTpEnum.ReturnOutPatient;
                case Api.Enum.HSdbkTpEnum.TransferOutpatient:
                    return Com.Enum.SdbkTpEnum.TransferOutpatient;
                default:
                    return Com.Enum.SdbkTpEnum.None;
            }
        }


        /// <summary>
        /// All six statuses map explicitly, so Api None stays None and Api All stays All. As a
        /// result, a status survives ConvertToApi followed by ConvertToCom unchanged; for example,
        /// Suspended becomes Api Suspended and then Suspended again.
        /// </summary>
        private static Com.Enum.ReqSdbkStatEnum ConvertToCom(Api.Enum.HReqSdbkStatEnum value)
        {
            switch(value)
            {
                case Api.Enum.HReqSdbkStatEnum.Active:
                    return Com.Enum.ReqSdbkStatEnum.Active;
                case Api.Enum.HReqSdbkStatEnum.All:
                    return Com.Enum.ReqSdbkStatEnum.All;
                case Api.Enum.HReqSdbkStatEnum.Cancelled:
                    return Com.Enum.ReqSdbkStatEnum.Cancelled;
                case Api.Enum.HReqSdbkStatEnum.Completed:
                    return Com.Enum.ReqSdbkStatEnum.Completed;
                case Api.Enum.HReqSdbkStatEnum.None:
                    return Com.Enum.ReqSdbkStatEnum.None;
                case Api.Enum.HReqSdbkStatEnum.Suspended:
                    return Com.Enum.ReqSdbkStatEnum.Suspended;
                default:
                    return Com.Enum.ReqSdbkStatEnum.None;
            }
        }
        #endregion

    }
}
