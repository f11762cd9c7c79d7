/*
 * Looks up and updates referral and sendback documents and downloads attachments for a caller
 * identified by yadmId. Each call goes out to central REST, FHIR or file endpoints, with a token
 * header added when _useToken is set. The two lookups validate the input, read the document's
 * state, fetch its FHIR Bundle through SearchManagerID, build the model, attach e-forms through
 * selectAndSetEFormList and replace Ssn values through getJno. HUpdSdbk runs a fixed chain of
 * checks against the stored document, then uploads files, posts a FHIR transaction and reads the
 * result back. Caught failures are returned as response objects with Success false.
 */
using System;
using System.Linq;
using System.Reflection;
using Elmetro.Di.Api.Util;
using Elmetro.Di.Api.Contract;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Referral;
using Hl7.Fhir.Model;

namespace Elmetro.Di.Api.Contract.Impl
{
    public partial class Service : IService, IDisposable
    {
        #region Public Services
        /// <전자의뢰통합서비스>
        /// 회송서 조회
        /// </summary>
        /// <param name="yadmId"> - 조회 병원기관 기호(암호키)</param>
        /// <param name="reqSdbkRlyNo">- 의뢰/회송번호</param>
        /// <returns>HRespSdbk</returns>
        public HRespSdbk HSrchSdbkMngrId(string yadmId, string reqSdbkRlyNo)
        {
            // The response is created first so that each early exit below can hand this same
            // object to ResponseError.
            HRespSdbk resp = new HRespSdbk();
            HReqSdbkStatEnum state;
            #region Validation
            // Validation and the state lookup share one try, so an exception from SearchStateById
            // is reported as Unknown_Error before any document is fetched.
            try
            {
                var valiResults = ValidateUtil.HSrchSdbkMngrIdValidation(yadmId, reqSdbkRlyNo);
                if (valiResults.Count > 0)
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valiResults.ToArray()), null, valiResults);
                }
                // The state comes from its own lookup by id and is handed to the HSdbk constructor
                // below together with the Bundle.
                state = SearchStateById(yadmId, reqSdbkRlyNo).ReqSdbkStat;
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
            #endregion

            try
            {
                Bundle bundle = SearchManagerID(yadmId, reqSdbkRlyNo);
                // A null Bundle and a Bundle with no entries are treated alike: Success is false
                // with a no-data message, and no ResponseError call is made, so no ErrorCode is
                // set on this path.
                if (bundle == null || bundle.Entry.Count == 0)
                {
                    resp.Success = false;
                    resp.ErrorMessage = "조회할 자료가 없습니다.";
                    return resp;
                }
                resp.HSendback = new HSdbk(bundle, state, yadmId);

                // E-forms are looked up only when CotntRstrcYn is false; the call stores them on
                // HSendback.EForms itself, and its return value is ignored.
                if (resp.HSendback.CotntRstrcYn == false)
                {
                    selectAndSetEFormList(yadmId, null, resp.HSendback, null);
                }

                // The patient Ssn is always overwritten with getJno's result, which is an empty
                // string when the value contains '*' or the lookup fails. The insured Ssn is
                // replaced only when it has exactly 13 characters and is otherwise left as built.
                resp.HSendback.Ptnt.Ssn = getJno(yadmId, resp.HSendback.Ptnt.Ssn);
                if (resp.HSendback.Insured.Ssn != null && resp.HSendback.Insured.Ssn.Length == 13)
                    resp.HSendback.Insured.Ssn = getJno(yadmId, resp.HSendback.Insured.Ssn);

                resp.Success = true;
                // ApiMessage from the built model is copied to StringValue so the caller receives
                // it along with the document.
                resp.StringValue = resp.HSendback.ApiMessage;
                return resp;
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
        }
        /// <전자의뢰통합서비스>
        /// 의뢰서 조회
        /// </summary>
        /// <param name="yadmId"> - 조회 병원기관 기호(암호키)</param>
        /// <param name="reqSdbkRlyNo">- 의뢰/회송번호</param>
        /// <returns>HRespReq</returns>  
        public HRespReq HSrchReqMngrId(string yadmId, string reqSdbkRlyNo)
        {
            // Follows the same flow as HSrchSdbkMngrId but builds an HReq; of the two lookups,
            // only this one also writes a DEBUG log in its final catch.
            HRespReq resp = new HRespReq();
            HReqSdbkStatEnum state;
            #region Validation
            try
            {
                var valiResults = ValidateUtil.HSrchReqMngrIdValidation(yadmId, reqSdbkRlyNo);
                if (valiResults.Count > 0)
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valiResults.ToArray()), null, valiResults);
                }
                state = SearchStateById(yadmId, reqSdbkRlyNo).ReqSdbkStat;
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
            #endregion

            try
            {
                Bundle bundle = SearchManagerID(yadmId, reqSdbkRlyNo);
                if (bundle == null || bundle.Entry.Count == 0)
                {
                    resp.Success = false;
                    resp.ErrorMessage = "조회할 자료가 없습니다.";
                    return resp;
                }
                resp.HRequest = new HReq(bundle, state, yadmId);

                if (resp.HRequest.CotntRstrcYn == false)
                {
                    // Passing the request as the second argument makes selectAndSetEFormList query
                    // by its ReqSdbkNo and store the e-forms on HRequest.
                    selectAndSetEFormList(yadmId, resp.HRequest, null, null);
                }

                resp.HRequest.Ptnt.Ssn = getJno(yadmId, resp.HRequest.Ptnt.Ssn);
                if (resp.HRequest.Insured.Ssn != null && resp.HRequest.Insured.Ssn.Length == 13)
                    resp.HRequest.Insured.Ssn = getJno(yadmId, resp.HRequest.Insured.Ssn);

                resp.Success = true;
                resp.StringValue = resp.HRequest.ApiMessage;
                return resp;
            }
            catch (Exception ex)
            {
                _logUtil.SaveErrorLog("*********에러로그::: " + ex.Message, logger, "DEBUG");
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 회송서 수정
        /// </summary>
        /// <param name="yadmId"> - 요청 병원기관 기호(암호키)</param>
        /// <param name="sdbk">- 회송서 model</param>
        /// <returns>HRespReqSdbkSnd</returns>
        public HRespReqSdbkSnd HUpdSdbk(string yadmId, HSdbk sdbk)
        {
            // Checks run in a fixed order and the first failure returns: model validation,
            // receiving institutions, insured organization (form 091 only), disease code, stored
            // state and SmitTpCd, unchanged ReqSdbkNo, update permission and patient reference.
            // File upload and the FHIR transaction follow. The transaction is posted only after
            // every earlier check has passed.
            HRespReqSdbkSnd resp = new HRespReqSdbkSnd();
            // The caller's yadmId overwrites the model's value, so validation and the later
            // UpdateFileUpload call work with the caller's code.
            sdbk.YadmId = yadmId;
            // Model validation failures are logged at INFO and again at ERROR. They are returned
            // with ValidationResults filled in, without going through ResponseError.
            var valiResults = sdbk.Validation(false);
            if (valiResults.Count > 0)
            {
                _logUtil.SaveErrorLog(ValidateUtil.GetMessage(valiResults.ToArray()), logger, "INFO");
                resp.Success = false;
                resp.ErrorCode = "Validate_Error";
                resp.ValidationResults = valiResults.ToArray();
                resp.ErrorMessage = ValidateUtil.GetMessage(resp.ValidationResults);
                _logUtil.SaveErrorLog(resp.ErrorMessage, logger, "ERROR");
                return resp;
            }

            string rcvYadmCode = null;
            bool isValidRcvYadm = true;
            // Each receiving institution code is looked up in turn, and the loop stops at the
            // first code with no match, so rcvYadmCode names that code in the error. For example,
            // receivers A and B where only B is unknown give a message ending in B. An empty
            // RcvYadms array runs no lookup and passes.
            for (int i = 0; i < sdbk.RcvYadms.Length; i++)
            {
                rcvYadmCode = sdbk.RcvYadms[i].Code;
                // The insured-type filter is None for a null or 090 form version; otherwise it is
                // the insured's own type.
                HInsuredTpEnum insuredTp = (sdbk.FomVer == null || sdbk.FomVer == "090") ? HInsuredTpEnum.None : sdbk.Insured.InsuredTp;
                if (HSrchSdbkYadmList(sdbk.YadmId, rcvYadmCode, null, null, null, null, null, null, null, insuredTp, false, "1").HospitalList.Length == 0)
                {
                    isValidRcvYadm = false;
                    break;
                }
            }
            if (!isValidRcvYadm)
            {
                resp.Success = false;
                resp.ErrorCode = "Validate_Error";
                resp.ErrorMessage = "수신기관 입력오류.\n요양기호: " + rcvYadmCode;
                _logUtil.SaveErrorLog(resp.ErrorMessage, logger, "ERROR");
                return resp;
            }

            bool isValidInsuredOrg = true;
            if (sdbk.FomVer == "091")
            {
                // On form 091, SsnHpin is filled in: a 13-character Ssn is converted through
                // getHpin, and any other non-null value is copied as is.
                if (sdbk.Insured.Ssn != null)
                {
                    if (sdbk.Insured.Ssn.Length == 13)
                    {
                        HResp hpinResp = getHpin(yadmId, sdbk.Insured.Ssn);
                        sdbk.Insured.SsnHpin = hpinResp.StringValue;
                    }
                    else
                    {
                        sdbk.Insured.SsnHpin = sdbk.Insured.Ssn;
                    }
                }
                // Only these two insured types with a non-empty Number are checked; the
                // organization counts as invalid when the search returns no HHospital.
                if (sdbk.Insured.InsuredTp == HInsuredTpEnum.NonChoiceMedicalAid || sdbk.Insured.InsuredTp == HInsuredTpEnum.HomelessClinicBySdbk)
                {
                    if (!string.IsNullOrEmpty(sdbk.Insured.Number) && HSrchInsuredOrgList(yadmId, sdbk.Insured.Number, null, "1").HHospital == null)
                    {
                        isValidInsuredOrg = false;
                    }
                }
            }
            if (!isValidInsuredOrg)
            {
                resp.Success = false;
                resp.ErrorCode = "Validate_Error";
                resp.ErrorMessage = "보장기관기호 입력오류.\n 보장기관기호: " + sdbk.Insured.Number;
                _logUtil.SaveErrorLog(resp.ErrorMessage, logger, "ERROR");
                return resp;
            }

            // A disease code is checked only when one is given; an unknown code returns
            // Unknown_Error carrying the lookup's own message.
            if (!string.IsNullOrEmpty(sdbk.Sick.Code))
            {
                HResp sickResp = IsExistSickSym(yadmId, sdbk.Sick.Code);
                if (!sickResp.BoolValue)
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", sickResp.ErrorMessage, null, null);
                }
            }

            _logUtil.SaveErrorLog("회송서 수정", logger, "DEBUG");
            HReqSdbkStatEnum state;
            string smitTpCd;
            try
            {
                _logUtil.SaveErrorLog("상태조회", logger, "DEBUG");
                _logUtil.SaveErrorLog("의뢰서 ID : " + sdbk.Id, logger, "DEBUG");
                // State and SmitTpCd come from a single lookup by document id; the stored document
                // itself is fetched after these checks.
                HReqSdbkRcv stateInfo = SearchStateById(yadmId, sdbk.Id);
                state = stateInfo.ReqSdbkStat;
                smitTpCd = stateInfo.SmitTpCd;
                _logUtil.SaveErrorLog("상태조회", logger, "DEBUG");
                _logUtil.SaveErrorLog("상태 : " + EnumExtension.ToDisplayValue(state), logger, "DEBUG");
                // On form 091 the model's state must equal the stored state, because this method
                // never changes a document's state.
                if (sdbk.FomVer == "091" && sdbk.ReqSdbkStat != state)
                {
                    _logUtil.SaveErrorLog("기존정보 : " + state.ToString(), logger, "DEBUG");
                    _logUtil.SaveErrorLog("입력정보 : " + sdbk.ReqSdbkStat.ToString(), logger, "DEBUG");
                    string message = "의뢰/회송번호 상태는 수정할 수 없습니다. 상태 수정을 이용해 주세요.";
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", message, null, null);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }

            // A document whose SmitTpCd is "H" is refused here, and this return sets no ErrorCode.
            if (smitTpCd.Equals("H"))
            {
                resp.Success = false;
                resp.ErrorMessage = "복지부 연계건은 수정 불가";
                return resp;
            }

            // The stored Bundle becomes orgSdbk. Both are used for the comparisons below and are
            // passed to ResourceUtil.CreateSendback.
            Bundle bundle = SearchManagerID(yadmId, sdbk.Id);
            HSdbk orgSdbk = new HSdbk(bundle, state, yadmId);

            _logUtil.SaveErrorLog("의뢰/회송번호 변경여부 확인", logger, "DEBUG");
            // A null ReqSdbkNo skips this check, so callers may leave the number out; a different
            // non-null number is rejected.
            if (sdbk.ReqSdbkNo != null && sdbk.ReqSdbkNo != orgSdbk.ReqSdbkNo)
            {
                _logUtil.SaveErrorLog("기존정보 : " + orgSdbk.ReqSdbkNo, logger, "DEBUG");
                _logUtil.SaveErrorLog("입력정보 : " + sdbk.ReqSdbkNo, logger, "DEBUG");
                string message = "의뢰/회송번호를 변경할 수 없습니다.";
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", message, null, null);
            }

            _logUtil.SaveErrorLog("수정 권한 확인", logger, "DEBUG");
            // Only the stored document's sending institution may update it, and only while its
            // state is Active, Suspended or Draft. For example, a Completed sendback is refused
            // even for its sender.
            bool canUpdate = yadmId.Equals(orgSdbk.SndYadm.Code)
                && (state == HReqSdbkStatEnum.Active || state == HReqSdbkStatEnum.Suspended || state == HReqSdbkStatEnum.Draft);
            if (!canUpdate)
            {
                _logUtil.SaveErrorLog("기존 병원 : " + orgSdbk.SndYadm.Code, logger, "DEBUG");
                _logUtil.SaveErrorLog("입력 병원 : " + sdbk.YadmId, logger, "DEBUG");
                _logUtil.SaveErrorLog("현재 상태 : " + EnumExtension.ToDisplayValue(state), logger, "DEBUG");
                string message = "수정할 권한이 없습니다.";
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", message, null, null);
            }

            _logUtil.SaveErrorLog("주민등록번호 변경여부 확인", logger, "DEBUG");
            string patientReference;
            // A non-empty numeric Ssn on the supplied patient leads to a fresh patient reference
            // looked up by Ssn, using NHIS for a null or 090 form version. A null patient or an
            // empty or non-numeric Ssn takes the reference from the stored Bundle instead, and a
            // null Ptnt is replaced by the stored patient. Sending Ptnt as null therefore keeps
            // the patient unchanged.
            if (sdbk.Ptnt != null && !string.IsNullOrEmpty(sdbk.Ptnt.Ssn) && StringExtension.IsNumeric(sdbk.Ptnt.Ssn))
            {
                try
                {
                    HResp refResp = null;
                    if (sdbk.FomVer == null || sdbk.FomVer == "090")
                    {
                        refResp = GetPatientReferenceBySsn(yadmId, sdbk.Ptnt.Ssn, HInsuredTpEnum.NHIS);
                    }
                    else
                    {
                        refResp = GetPatientReferenceBySsn(yadmId, sdbk.Ptnt.Ssn, sdbk.Insured.InsuredTp);
                    }
                    if (refResp.Success)
                    {
                        _logUtil.SaveErrorLog("reference 생성", logger, "DEBUG");
                        patientReference = refResp.StringValue;
                    }
                    else
                    {
                        return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", refResp.ErrorMessage, null, null);
                    }
                }
                catch (Exception ex)
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
                }
            }
            else
            {
                patientReference = ResourceUtil.GetPatientReference(bundle);
                sdbk.Ptnt = sdbk.Ptnt ?? orgSdbk.Ptnt;
            }
            // Ptnt here is either the supplied patient or the stored one, and it receives the
            // reference chosen above.
            sdbk.Ptnt.Referenced = patientReference;

            _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 start", logger, "DEBUG");
            // CheckFiles runs only when there is at least one attachment, and its result replaces
            // the array that is uploaded next.
            if (sdbk.ApndFiles != null && sdbk.ApndFiles.Count() > 0)
            {
                sdbk.ApndFiles = CheckFiles(sdbk.ApndFiles, sdbk.FomVer);
            }
            _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 end", logger, "DEBUG");

            _logUtil.SaveErrorLog("파일 업로드", logger, "DEBUG");
            try
            {
                _logUtil.SaveErrorLog("첨부파일 : " + JsonUtil.SerializerJS<HApndFile[]>(sdbk.ApndFiles), logger, "DEBUG");
                _logUtil.SaveErrorLog("의뢰회송 번호 : " + sdbk.ReqSdbkNo, logger, "DEBUG");
                // Files are uploaded before the FHIR transaction; a FAIL result or an exception
                // returns File_Error and stops the update.
                Response<DBNull> uploadResult = UploadFIle(sdbk.ApndFiles, sdbk.ReqSdbkNo, yadmId);
                if (uploadResult.Result == HResultEnum.FAIL)
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", uploadResult.ErrorMessage, null, null);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", ex.Message, ex, null);
            }

            _logUtil.SaveErrorLog("수정 회송서 전송", logger, "DEBUG");
            FhirUtil fhir = new FhirUtil();
            fhir.SecurityType = HSecurityTypeEnum.NonTLS;
            if (_useToken)
            {
                // The shared public token is passed by ref, so the helper can replace it for later
                // calls in this process.
                fhir.TokenHeader = _tokenUtil.SetRequestHeader(yadmId, _applicationId, ref PublicTokenService._publicToken);
            }
            fhir.Url = GetRestUrl(fhir.SecurityType, "baseDstu3");
            _logUtil.SaveErrorLog("url : " + fhir.Url, logger, "DEBUG");

            Bundle sdbkBundle = ResourceUtil.CreateSendback(sdbk, orgSdbk, bundle);
            string referralRequestId = string.Empty;
            try
            {
                _logUtil.SaveErrorLog("RequstInfo - 수정", logger, "DEBUG");
                _logUtil.SaveErrorLog(JsonUtil.SerializerJS<HSdbk>(sdbk), logger, "DEBUG");
                _logUtil.SaveErrorLog("RequstInfo - 기존", logger, "DEBUG");
                _logUtil.SaveErrorLog(JsonUtil.SerializerJS<HSdbk>(orgSdbk), logger, "DEBUG");

                // Each entry whose response location starts with "ReferralRequest" supplies the
                // segment after the first '/'. For example, "ReferralRequest/42/_history/1" gives
                // "42". If several entries match, the last one wins; if none match, the id stays
                // empty.
                foreach (Bundle.EntryComponent entry in fhir.Transaction(yadmId, sdbkBundle).Entry)
                {
                    if (entry.Response.Location.StartsWith("ReferralRequest"))
                    {
                        referralRequestId = entry.Response.Location.Split('/')[1];
                        _logUtil.SaveErrorLog(entry.Response.Location, logger, "DEBUG");
                    }
                }
                // The document is read back by that id and this result is returned as is.
                // UpdateFileUpload then links the files uploaded under ReqSdbkNo to the relay
                // number from that result, and any exception here is reported as
                // Fhir_Server_Error.
                HRespReqSdbkSnd sndResp = SearchSendingReferrlByReferralRequestId(yadmId, referralRequestId);
                UpdateFileUpload(sdbk.YadmId, FileUpListUtil.BizMode.REQSDBK, FileUpListUtil.FileUpMode.SDBK, sdbk.ReqSdbkNo, sndResp.Referral.ReqSdbkRlyNo);
                return sndResp;
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Fhir_Server_Error", ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 첨부파일 다운로드
        /// </summary>
        /// <param name="yadmId"> - 요청 병원기관 기호(암호키)</param>
        /// <param name="fileNo">- 파일 ID</param>
        /// <param name="dwnFullPth">- 다운로드 경로</param>
        /// <returns>HResp</returns>
        public HResp HDwnApndFileById(string yadmId, string fileNo, string dwnFullPth)
        {
            HResp resp = null;
            _logUtil.SaveErrorLog("첨부파일 다운로드", logger, "DEBUG");
            // Input is validated before any token or download work is done.
            var valiResults = ValidateUtil.HDwnApndFileByIdValidation(yadmId, fileNo, dwnFullPth);
            if (valiResults.Count > 0)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valiResults.ToArray()), null, valiResults);
            }

            FileUpDownloader downloader = new FileUpDownloader();
            downloader.SecurityType = HSecurityTypeEnum.NonTLS;
            if (_useToken)
            {
                // A failed token setup stops the download and passes the token helper's own error
                // code through.
                HResp tokenResp = _tokenUtil.SetRequestHeader(downloader, yadmId, _applicationId, ref PublicTokenService._publicToken);
                if (!tokenResp.Success)
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResp.ErrorCode, tokenResp.ErrorMessage, null, null);
                }
            }
            downloader.Url = GetFileUrl(downloader.SecurityType, "download");
            _logUtil.SaveErrorLog("url : " + downloader.Url, logger, "DEBUG");

            try
            {
                _logUtil.SaveErrorLog("파일 ID : " + fileNo, logger, "DEBUG");
                _logUtil.SaveErrorLog("다운로드 경로 : " + dwnFullPth, logger, "DEBUG");
                // DownloadbyId writes the file to dwnFullPth. A response with Success false is
                // turned into File_Error; otherwise success is logged and the downloader's
                // response is returned.
                resp = downloader.DownloadbyId(fileNo, dwnFullPth);
                if (resp.Success)
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                }
                else
                {
                    return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", resp.ErrorMessage, null, null);
                }
                return resp;
            }
            catch (Exception ex)
            {
                return ResponseError(resp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 서버 파일 다운로드
        /// </summary>
        /// <param name="yadmId"> - 요청 병원기관 기호(암호키)</param>
        /// <param name="serverFilePath">- 서버 파일 경로</param>
        /// <param name="downloadPath">- 다운로드 경로</param>
        /// <returns>HResp</returns>
        public HResp HDownload(string yadmId, string serverFilePath, string downloadPath)
        {
            // Unlike HDwnApndFileById, this method does no input validation and builds its error
            // responses by hand instead of through ResponseError.
            HResp resp = null;
            FileUpDownloader downloader = new FileUpDownloader();
            downloader.SecurityType = HSecurityTypeEnum.NonTLS;
            if (_useToken)
            {
                HResp tokenResp = _tokenUtil.SetRequestHeader(downloader, yadmId, _applicationId, ref PublicTokenService._publicToken);
                if (!tokenResp.Success)
                {
                    resp = new HResp();
                    resp.Success = tokenResp.Success;
                    resp.ErrorCode = tokenResp.ErrorCode;
                    resp.ErrorMessage = tokenResp.ErrorMessage;
                    return resp;
                }
            }
            downloader.Url = GetFileUrl(downloader.SecurityType, "download");
            _logUtil.SaveErrorLog("Download", logger, "DEBUG");
            _logUtil.SaveErrorLog("url : " + downloader.Url, logger, "DEBUG");

            try
            {
                resp = downloader.Download(serverFilePath, downloadPath);
                // Success is set to true whenever Download returns without throwing.
                resp.Success = true;
                return resp;
            }
            catch (Exception ex)
            {
                _logUtil.SaveErrorLog(ex.Message, logger, "ERROR");
                resp = new HResp();
                resp.Success = false;
                resp.ErrorCode = "Unknown_Error";
                // The response carries ex.ToString(), stack trace included, while only ex.Message
                // is logged.
                resp.ErrorMessage = ex.ToString();
                return resp;
            }
        }
        #endregion Public Services

        #region Private Methods
        /// <summary>
        /// 주민등록번호 암호화
        /// </summary>
        /// <param name="yadmId"> - 조회 병원기관 기호(암호키)</param>
        /// <param name="ssn">- 평문주민등록번호</param>
        /// <returns>HResp</returns>  
        private HResp getHpin(string yadmId, string ssn)
        {
            HResp resp = new HResp();
            string hPin = "";
            using (var http = new HttpUtil())
            {
                HResp restResp = new HResp();
                // A value containing '*' is refused before any request is made, with the code "not
                // suppoted".
                if (ssn.Contains("*"))
                {
                    resp.Success = false;
                    resp.ErrorCode = "not suppoted";
                    resp.ErrorMessage = "지원되지 않은 문자입니다.";
                    return resp;
                }
                _logUtil.SaveErrorLog("GetHpin validation start", logger, "DEBUG");

                try
                {
                    _logUtil.SaveErrorLog("GetHpin start", logger, "DEBUG");
                    http.SecurityType = HSecurityTypeEnum.NonTLS;
                    if (_useToken)
                    {
                        _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    }
                    // The Ssn is posted as the raw body to the "rv/hpin" path and the first
                    // element of Data becomes the result. A non-SUCCESS result returns the
                    // service's own error code and message.
                    http.Url = GetRestUrl(http.SecurityType, "rv/hpin");
                    string body = ssn;
                    var result = JsonUtil.DeserializeJS<Response<string>>(http.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, body));
                    if (result.Result.Equals(HResultEnum.SUCCESS))
                    {
                        SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                        restResp.Success = true;
                        restResp.StringValue = result.Data[0].ToString();
                        hPin = restResp.StringValue;
                    }
                    else
                    {
                        return ResponseError(restResp, HErrorType.Error, MethodBase.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage, null, null);
                    }
                    _logUtil.SaveErrorLog("GetHpin end", logger, "DEBUG");
                }
                catch (Exception ex)
                {
                    return ResponseError(restResp, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
                }
            }
            // This point is reached only on success, so StringValue holds the converted value.
            resp.Success = true;
            resp.StringValue = hPin;
            return resp;
        }

        /// <summary>
        /// 의뢰/회송 문서 조회
        /// </summary>
        /// <param name="yadmId"> - 조회 병원기관 기호(암호키)</param>
        /// <param name="id">- 의뢰/회송번호</param>
        /// <returns>Bundle</returns>
        private Bundle SearchManagerID(string yadmId, string id)
        {
            // Fetches the whole document Bundle for id through FhirUtil.Search on the
            // "referral/search/document/" path. A null id becomes an empty string through
            // string.Format, and exceptions propagate to the caller.
            FhirUtil fhir = new FhirUtil();
            fhir.SecurityType = HSecurityTypeEnum.NonTLS;
            fhir.Url = GetRestUrl(fhir.SecurityType, "referral/search/document/");
            if (_useToken)
            {
                fhir.TokenHeader = _tokenUtil.SetRequestHeader(yadmId, _applicationId, ref PublicTokenService._publicToken);
            }
            return fhir.Search(yadmId, string.Format("{0}", id), null);
        }
        #endregion Private Methods

        private string getJno(string yadmId, string ssn)
        {
            // Returns the first Data element from the "rv/patientJno" lookup. It returns an empty
            // string when ssn contains '*', when the result is not SUCCESS, or when the request
            // throws, since the catch swallows every exception.
            string jno = "";
            using (var http = new HttpUtil())
            {
                HResp restResp = new HResp();
                if (ssn.Contains("*"))
                {
                    return jno;
                }
                _logUtil.SaveErrorLog("GetPatientJno validation start", logger, "DEBUG");


                try
                {
                    _logUtil.SaveErrorLog("GetPatientJno start", logger, "DEBUG");
                    http.SecurityType = HSecurityTypeEnum.NonTLS;
                    if (_useToken)
                    {
                        _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    }
                    http.Url = GetRestUrl(http.SecurityType, "rv/patientJno");
                    string body = ssn;
                    var result = JsonUtil.DeserializeJS<Response<string>>(http.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, body));
                    if (result.Result.Equals(HResultEnum.SUCCESS))
                    {
                        SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                        restResp.Success = true;
                        restResp.StringValue = result.Data[0].ToString();
                        jno = restResp.StringValue;
                    }
                    _logUtil.SaveErrorLog("GetPatientJno end", logger, "DEBUG");
                }
                catch (Exception)
                {
                }
            }
            return jno;
        }

        /// <summary>
        /// 첨부된 서식 조회
        /// </summary>
        /// <param name="yadmId"> - 조회 병원기관 기호(암호키)</param>
        /// <param name="req">- 의뢰서 model</param>
        /// <param name="sdbk">- 회송서 model</param>
        /// <returns>HEform[]</returns>  
        private HEForm[] selectAndSetEFormList(string yadmId,HReq req,HSdbk sdbk,string reqSdbkNo)
        {
            // Returns the e-forms for one document number and, on SUCCESS, also stores them on
            // whichever of req or sdbk was passed.
            using (var http = new HttpUtil())
            {
                try
                {
                    _logUtil.SaveErrorLog("selectAndSetEFormList start", logger, "DEBUG");
                    http.SecurityType = HSecurityTypeEnum.NonTLS;
                    if (_useToken)
                    {
                        _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    }
                    string queryReqSdbkNo = "";
                    // The number is taken from req first, then from sdbk, then from the parameter;
                    // with neither model and an empty parameter, null is returned without any
                    // request.
                    if (req != null)
                    {
                        queryReqSdbkNo = req.ReqSdbkNo;
                    }
                    else if(sdbk != null)
                    {
                        queryReqSdbkNo = sdbk.ReqSdbkNo;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(reqSdbkNo))
                        {
                            return null;
                        }
                        queryReqSdbkNo = reqSdbkNo;
                    }

                    // The number is appended to the query string by plain formatting, without URL
                    // encoding.
                    string url = string.Format("{0}?reqSdbkNo={1}", GetRestUrl(http.SecurityType, "referral/selectEFormListByInterface"), queryReqSdbkNo); 

                    http.Url = url;
                    
                    var result = JsonUtil.DeserializeJS<Response<HEForm>>(http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null));
                    if (result.Result.Equals(HResultEnum.SUCCESS))
                    {
                        SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                        if (req != null)
                        {
                            req.EForms = result.Data.ToArray();
                        }
                        else if(sdbk != null)
                        {
                            sdbk.EForms = result.Data.ToArray();
                        }
                    }
                    _logUtil.SaveErrorLog("selectAndSetEFormList end", logger, "DEBUG");
                    // The Data array is returned even when the result is not SUCCESS, and any
                    // exception, such as null Data, makes the method return null.
                    return result.Data.ToArray();
                }
                catch (Exception)
                {
                    return null;
                }                
            }
        }        
    }
}
