/*
 * Translates a request record in both directions between the AlsaLor model type Req and the API
 * type HReq, one field at a time. Both public entry points, ConvertToApi and ConvertToCom, build
 * the target object in a single initializer. Nested objects go to the matching translator classes
 * (PtntTrns, ChrgDrTrns, YadmTrns, DeptTrns, SickTrns, ApndFilesTrns). Each enum field goes to a
 * private overload of the same method name, and the compiler picks the overload from the enum's
 * type. The Com and Api aliases keep apart the two enum families that share short names, and the
 * class holds no state, so calls may come in any order.
 */
using System;
using System.Linq;
using AlsaLor.Model;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Referral;
using Api = Elmetro.Di.Api;
using Com = AlsaLor;

namespace AlsaLor.EntityTranslator
{
    /// <summary>
    /// ComVisible(false) hides this class from COM clients, even when the assembly as a whole is
    /// COM-visible.
    /// </summary>
    [ComVisible(false)]
    public class ReqTrns
    {
        /// <summary>
        /// Builds an HReq from a Req. Texts, numbers and the ...Yn values are copied unchanged.
        /// ReqSdbkRlyNo goes to Id and RpyReq goes to RpyReqCd; these are the only two fields whose
        /// names differ between the types.
        /// </summary>
        public static HReq ConvertToApi(Req value)
        {
            // A null request maps to null rather than to an empty HReq, so callers must check the
            // result before reading it.
            if (value == null)
            {
                return null;
            }
            else
            {
                // Inside this initializer, a call such as ReqTrns.ConvertToApi(value.ReqSdbkStat)
                // binds at compile time to one of the private enum overloads below, not back to
                // this method, because its argument is an enum and not a Req.
                return new HReq
                {                    
                    Id = value.ReqSdbkRlyNo,
                    ReqSdbkStat = ReqTrns.ConvertToApi(value.ReqSdbkStat),
                    Ptnt = PtntTrns.ConvertToApi(value.Ptnt),
                    ChrgDr = ChrgDrTrns.ConvertToApi(value.ChrgDr),
                    SndYadm = YadmTrns.ConvertToApi(value.SndYadm),
                    RcvYadm = YadmTrns.ConvertToApi(value.RcvYadm),
                    SndDept = DeptTrns.ConvertToApi(value.SndDept),
                    SndDeptDtl = DeptTrns.ConvertToApi(value.SndDeptDtl),
                    Sick = SickTrns.ConvertToApi(value.Sick),
                    ApndFiles = ApndFilesTrns.ConvertToApi(value.ApndFiles),
                    ReqSdbkNo = value.ReqSdbkNo,
                    DiagReqCliRs = ReqTrns.ConvertToApi(value.DiagReqCliRs),
                    DiagReqCliRsTxt = value.DiagReqCliRsTxt,
                    DiagReqNonCliRs = ReqTrns.ConvertToApi(value.DiagReqNonCliRs),
                    DiagReqNonCliRsTxt = value.DiagReqNonCliRsTxt,
                    RpyReqCd = ReqTrns.ConvertToApi(value.RpyReq),
                    PtntCurStat = ReqTrns.ConvertToApi(value.PtntCurStat),
                    DiagRcdApndYn = value.DiagRcdApndYn,
                    TstRstApndYn = value.TstRstApndYn,
                    ImgApndYn = value.ImgApndYn,
                    EtcApndYn = value.EtcApndYn,
                    EtcApndTxt = value.EtcApndTxt,
                    ReqRsTxt = value.ReqRsTxt,
                    TretExmHistTxt = value.TretExmHistTxt,
                    AnmnHotmTxt = value.AnmnHotmTxt,
                    FamHistAlrgTxt = value.FamHistAlrgTxt,
                    EtcDlvrTxt = value.EtcDlvrTxt,
                    CotntRstrcYn = value.CotntRstrcYn
                };
            }
        }

        /// <summary>
        /// Maps each named DiagReqCliRsEnum member to the HDiagReqCliRsEnum member of the same name
        /// by comparing values, not by casting the number. The result is therefore right even if
        /// the two enums give one name different numbers. For example, Surgery yields
        /// HDiagReqCliRsEnum.Surgery.
        /// </summary>
        private static Api.Enum.HDiagReqCliRsEnum ConvertToApi(Com.Enum.DiagReqCliRsEnum value)
        {
            if (value == Com.Enum.DiagReqCliRsEnum.Diagnosis)
            {
                return Api.Enum.HDiagReqCliRsEnum.Diagnosis;
            }
            else if (value == Com.Enum.DiagReqCliRsEnum.Test)
            {
                return Api.Enum.HDiagReqCliRsEnum.Test;
            }
            else if (value == Com.Enum.DiagReqCliRsEnum.Surgery)
            {
                return Api.Enum.HDiagReqCliRsEnum.Surgery;
            }
            else if (value == Com.Enum.DiagReqCliRsEnum.InternalMedicine)
            {
                return Api.Enum.HDiagReqCliRsEnum.InternalMedicine;
            }
            else if (value == Com.Enum.DiagReqCliRsEnum.Etc)
            {
                return Api.Enum.HDiagReqCliRsEnum.Etc;
            }
            else
            {
                // Every value not matched above, None included, and any number that names no
                // listed member, ends here as None instead of throwing.
                return Api.Enum.HDiagReqCliRsEnum.None;
            }
        }

        /// <summary>
        /// Same name-for-name scheme for the non-clinical reason. Etc, OutOfService and Request
        /// carry over, and anything else becomes None.
        /// </summary>
        private static Api.Enum.HDiagReqNonCliRsEnum ConvertToApi(Com.Enum.DiagReqNonCliRsEnum value)
        {
            if (value == Com.Enum.DiagReqNonCliRsEnum.Etc)
            {
                return Api.Enum.HDiagReqNonCliRsEnum.Etc;
            }
            else if (value == Com.Enum.DiagReqNonCliRsEnum.OutOfService)
            {
                return Api.Enum.HDiagReqNonCliRsEnum.OutOfService;
            }
            else if (value == Com.Enum.DiagReqNonCliRsEnum.Request)
            {
                return Api.Enum.HDiagReqNonCliRsEnum.Request;
            }
            else
            {
                return Api.Enum.HDiagReqNonCliRsEnum.None;
            }
        }

        /// <summary>
        /// Fit and Nonfit carry over; every other value becomes None.
        /// </summary>
        private static Api.Enum.HPtntCurStatEnum ConvertToApi(Com.Enum.PtntCurStatEnum value)
        {
            if (value == Com.Enum.PtntCurStatEnum.Fit)
            {
                return Api.Enum.HPtntCurStatEnum.Fit;
            }
            else if (value == Com.Enum.PtntCurStatEnum.Nonfit)
            {
                return Api.Enum.HPtntCurStatEnum.Nonfit;
            }
            else
            {
                return Api.Enum.HPtntCurStatEnum.None;
            }
        }

        /// <summary>
        /// Status mapping with six named members, All among them. None is matched explicitly and is
        /// also what the final else returns, so None and an unlisted value give the same result.
        /// </summary>
        private static Api.Enum.HReqSdbkStatEnum ConvertToApi(Com.Enum.ReqSdbkStatEnum value)
        {
            if (value == Com.Enum.ReqSdbkStatEnum.Active)
            {
                return Api.Enum.HReqSdbkStatEnum.Active;
            }
            else if (value == Com.Enum.ReqSdbkStatEnum.All)
            {
                return Api.Enum.HReqSdbkStatEnum.All;
            }
            else if (value == Com.Enum.ReqSdbkStatEnum.Cancelled)
            {
                return Api.Enum.HReqSdbkStatEnum.Cancelled;
            }
            else if (value == Com.Enum.ReqSdbkStatEnum.Completed)
            {
                return Api.Enum.HReqSdbkStatEnum.Completed;
            }
            else if (value == Com.Enum.ReqSdbkStatEnum.None)
            {
                return Api.Enum.HReqSdbkStatEnum.None;
            }
            else if (value == Com.Enum.ReqSdbkStatEnum.Suspended)
            {
                return Api.Enum.HReqSdbkStatEnum.Suspended;
            }
            else
            {
                return Api.Enum.HReqSdbkStatEnum.None;
            }
        }

        /// <summary>
        /// Yes and No carry over; any other value, None included, becomes None. The result is
        /// stored in HReq.RpyReqCd, not in a field called RpyReq.
        /// </summary>
        private static Api.Enum.HRpyReqEnum ConvertToApi(Com.Enum.RpyReqEnum value)
        {
            if (value == Com.Enum.RpyReqEnum.Yes)
            {
                return Api.Enum.HRpyReqEnum.Yes;
            }
            else if (value == Com.Enum.RpyReqEnum.No)
            {
                return Api.Enum.HRpyReqEnum.No;
            }
            else
            {
                return Api.Enum.HRpyReqEnum.None;
            }
        }

        /// <summary>
        /// Reverse of ConvertToApi: builds a Req from an HReq, taking Id back to ReqSdbkRlyNo and
        /// RpyReqCd back to RpyReq, and hands nested objects to the ConvertToCom methods of the
        /// same translator classes. A round trip Req to HReq to Req returns the same plain values.
        /// Each enum keeps its value when both directions name that member, and otherwise comes
        /// back as None.
        /// </summary>
        public static Req ConvertToCom(HReq value)
        {
            // Null in gives null out, the same as ConvertToApi.
            if (value == null)
            {
                return null;
            }
            else
            {
                return new Req
                {                    
                    ReqSdbkRlyNo = value.Id,
                    ReqSdbkStat = ReqTrns.ConvertToCom(value.ReqSdbkStat),
                    Ptnt = PtntTrns.ConvertToCom(value.Ptnt),
                    ChrgDr = ChrgDrTrns.ConvertToCom(value.ChrgDr),
                    RcvYadm = YadmTrns.ConvertToCom(value.RcvYadm),
                    SndDept = DeptTrns.ConvertToCom(value.SndDept),
                    SndDeptDtl = DeptTrns.ConvertToCom(value.SndDeptDtl),
                    SndYadm = YadmTrns.ConvertToCom(value.SndYadm),
                    Sick = SickTrns.ConvertToCom(value.Sick),
                    ApndFiles = ApndFilesTrns.ConvertToCom(value.ApndFiles),
                    ReqSdbkNo = value.ReqSdbkNo,
                    DiagReqCliRs = ReqTrns.ConvertToCom(value.DiagReqCliRs),
                    DiagReqCliRsTxt = value.DiagReqCliRsTxt,
                    DiagReqNonCliRs = ReqTrns.ConvertToCom(value.DiagReqNonCliRs),
                    DiagReqNonCliRsTxt = value.DiagReqNonCliRsTxt,
                    RpyReq = ReqTrns.ConvertToCom(value.RpyReqCd),
                    PtntCurStat = ReqTrns.ConvertToCom(value.PtntCurStat),
                    DiagRcdApndYn = value.DiagRcdApndYn,
                    TstRstApndYn = value.TstRstApndYn,
                    ImgApndYn = value.ImgApndYn,
                    EtcApndYn = value.EtcApndYn,
                    EtcApndTxt = value.EtcApndTxt,
                    ReqRsTxt = value.ReqRsTxt,                    
                    TretExmHistTxt = value.TretExmHistTxt,
                    AnmnHotmTxt = value.AnmnHotmTxt,
                    FamHistAlrgTxt = value.FamHistAlrgTxt,
                    EtcDlvrTxt = value.EtcDlvrTxt,
                    CotntRstrcYn = value.CotntRstrcYn
                };
            }
        }

        /// <summary>
        /// Inverse of the clinical-reason mapping. The five names map back one to one, and any
        /// other HDiagReqCliRsEnum value becomes None.
        /// </summary>
        private static Com.Enum.DiagReqCliRsEnum ConvertToCom(Api.Enum.HDiagReqCliRsEnum value)
        {
            if (value == Api.Enum.HDiagReqCliRsEnum.Diagnosis)
            {
                return Com.Enum.DiagReqCliRsEnum.Diagnosis;
            }
            else if (value == Api.Enum.HDiagReqCliRsEnum.Test)
            {
                return Com.Enum.DiagReqCliRsEnum.Test;
            }
            else if (value == Api.Enum.HDiagReqCliRsEnum.Surgery)
            {
                return Com.Enum.DiagReqCliRsEnum.Surgery;
            }
            else if (value == Api.Enum.HDiagReqCliRsEnum.InternalMedicine)
            {
                return Com.Enum.DiagReqCliRsEnum.InternalMedicine;
            }
            else if (value == Api.Enum.HDiagReqCliRsEnum.Etc)
            {
                return Com.Enum.DiagReqCliRsEnum.Etc;
            }
            else
            {
                return Com.Enum.DiagReqCliRsEnum.None;
            }
        }

        /// <summary>
        /// Inverse of the non-clinical mapping: Etc, OutOfService and Request map back, and
        /// everything else becomes None.
        /// </summary>
        private static Com.Enum.DiagReqNonCliRsEnum ConvertToCom(Api.Enum.HDiagReqNonCliRsEnum value)
        {
            if (value == Api.Enum.HDiagReqNonCliRsEnum.Etc)
            {
                return Com.Enum.DiagReqNonCliRsEnum.Etc;
            }
            else if (value == Api.Enum.HDiagReqNonCliRsEnum.OutOfService)
            {
                return Com.Enum.DiagReqNonCliRsEnum.OutOfService;
            }
            else if (value == Api.Enum.HDiagReqNonCliRsEnum.Request)
            {
                return Com.Enum.DiagReqNonCliRsEnum.Request;
            }
            else
            {
                return Com.Enum.DiagReqNonCliRsEnum.None;
            }
        }

        /// <summary>
        /// Fit and Nonfit map back; any other HPtntCurStatEnum value becomes None.
        /// </summary>
        private static Com.Enum.PtntCurStatEnum ConvertToCom(Api.Enum.HPtntCurStatEnum value)
        {
            if (value == Api.Enum.HPtntCurStatEnum.Fit)
            {
                return Com.Enum.PtntCurStatEnum.Fit;
            }
            else if (value == Api.Enum.HPtntCurStatEnum.Nonfit)
            {
                return Com.Enum.PtntCurStatEnum.Nonfit;
            }
            else
            {
                return Com.Enum.PtntCurStatEnum.None;
            }
        }

        /// <summary>
        /// Like its counterpart, this matches None explicitly and also falls back to None, so every
        /// HReqSdbkStatEnum value converts without an exception.
        /// </summary>
        private static Com.Enum.ReqSdbkStatEnum ConvertToCom(Api.Enum.HReqSdbkStatEnum value)
        {
            if (value == Api.Enum.HReqSdbkStatEnum.Active)
            {
                return Com.Enum.ReqSdbkStatEnum.Active;
            }
            else if (value == Api.Enum.HReqSdbkStatEnum.All)
            {
                return Com.Enum.ReqSdbkStatEnum.All;
            }
            else if (value == Api.Enum.HReqSdbkStatEnum.Cancelled)
            {
                return Com.Enum.ReqSdbkStatEnum.Cancelled;
            }
            else if (value == Api.Enum.HReqSdbkStatEnum.Completed)
            {
                return Com.Enum.ReqSdbkStatEnum.Completed;
            }
            else if (value == Api.Enum.HReqSdbkStatEnum.None)
            {
                return Com.Enum.ReqSdbkStatEnum.None;
            }
            else if (value == Api.Enum.HReqSdbkStatEnum.Suspended)
            {
                return Com.Enum.ReqSdbkStatEnum.Suspended;
            }
            else
            {
                return Com.Enum.ReqSdbkStatEnum.None;
            }
        }

        /// <summary>
        /// Yes and No map back; anything else becomes None. The result lands in Req.RpyReq.
        /// </summary>
        private static Com.Enum.RpyReqEnum ConvertToCom(Api.Enum.HRpyReqEnum value)
        {
            if (value == Api.Enum.HRpyReqEnum.Yes)
            {
                return Com.Enum.RpyReqEnum.Yes;
            }
            else if (value == Api.Enum.HRpyReqEnum.No)
            {
                return Com.Enum.RpyReqEnum.No;
            }
            else
            {
                // None also covers a number outside the HRpyReqEnum members listed above.
                return Com.Enum.RpyReqEnum.None;
            }
        }
    }
}
