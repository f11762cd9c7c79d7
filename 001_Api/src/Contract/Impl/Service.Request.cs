/*
 * Validates a referral document and submits it to a FHIR server as a transaction bundle. HUpdReq
 * changes an existing request found by req.Id, and HCreSdbk creates a new document. Both follow
 * the same ordered pipeline: model validation, receiving-institution lookup, insurer-number lookup
 * for form version "091", disease-code check, patient reference, attachment classification and
 * upload, optional token header, FHIR transaction, and finally re-reading the stored record by the
 * ReferralRequest id in the response. Every failed check returns early with Success false and an
 * error code, so later steps never run for rejected input. The update path also loads the stored
 * state and manager data to refuse changes to state or number, and edits by any institution other
 * than the original sender.
 */
namespace Elmetro.Di.Api.Contract.Impl 
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Elmetro.Di.Api.Contract;
    using Elmetro.Di.Api.Model.Validation;
    using Elmetro.Di.Api.Model.Response;
    using Elmetro.Di.Api.Util;
    using Elmetro.Di.Api.Model.Referral;
    using Hl7.Fhir.Rest;
    using Hl7.Fhir.Model;
    using System.Reflection;
    using Hl7.Fhir.Serialization;
    using Elmetro.Di.Api.Extension;
    using Elmetro.Di.Api.Model.Common;
    using Elmetro.Di.Api.Enum;

    public partial class Service : IService, IDisposable
    {
        /// <summary>
        /// Runs the checks in a fixed order and returns on the first failure. On success the value
        /// returned is the record re-read from the server, not respSdbk; respSdbk is only a carrier
        /// for error responses.
        /// </summary>
        public HRespReqSdbkSnd HUpdReq(string yadmId, HReq req)
        {
            HRespReqSdbkSnd respSdbk = new HRespReqSdbkSnd();

            // The caller's institution id is written into req before validation. UpdateFileUpload
            // near the end reads req.YadmId rather than the yadmId parameter.
            req.YadmId = yadmId;

            //의뢰서 검사
            List<ValidationResult> validationResults = req.Validation(false);

            // Any validation result means failure. The full array of results and a message built
            // from them are returned under the code Validate_Error.
            if (validationResults.Count > 0)
            {
                _logUtil.SaveErrorLog(ValidateUtil.GetMessage(respSdbk.ValidationResults), logger, "INFO");

                respSdbk.Success = false;
                respSdbk.ErrorCode = "Validate_Error";
                respSdbk.ValidationResults = validationResults.ToArray();
                respSdbk.ErrorMessage = ValidateUtil.GetMessage(respSdbk.ValidationResults);
                _logUtil.SaveErrorLog(respSdbk.ErrorMessage, logger, "ERROR");
                return respSdbk;
            }

            //수신기관 체크
            bool isRcv = false;
            HRespYadm hRespMyYadm = null;
            // Form version "091" narrows the receiving-institution search to the receiving code
            // and insured type, with a filter of "1". Any other version lists every receivable
            // institution for the caller, with no code filter.
            if (req.FomVer == "091")
            {
                if (req.FomVer == "091")
                {
                    if (req.SpcCliYn)
                    {
                        // With the special-clinic flag set, only institutions of the
                        // clinic-request type are searched; otherwise all types are searched.
                        hRespMyYadm = HSrchReqRcvYadmList(yadmId, req.RcvYadm.Code, "", "", HRcvYadmTpEnum.ClinicRequest, req.Insured.InsuredTp, "1");
                    }
                    else
                    {
                        hRespMyYadm = HSrchReqRcvYadmList(yadmId, req.RcvYadm.Code, "", "", HRcvYadmTpEnum.All, req.Insured.InsuredTp, "1");
                    }
                }
            }
            else
            {
                hRespMyYadm = HSrchReqRcvYadmList(yadmId, "");
            }

            // The receiving code must appear among the returned hospitals. The scan stops at the
            // first exact, case-sensitive match; for example, a match at index 2 sets isRcv and
            // ends the loop.
            for (int i = 0; i < hRespMyYadm.HHospital.Length; i++)
            {
                if (req.RcvYadm.Code == hRespMyYadm.HHospital[i].Code) 
                {
                    isRcv = true;
                    break;
                }
            }

            if (!isRcv)
            {
                respSdbk.Success = false;
                respSdbk.ErrorCode = "Validate_Error";
                respSdbk.ErrorMessage = String.Format("수신기관 입력오류.\n요양기호: {0}", req.RcvYadm.Code);
                _logUtil.SaveErrorLog(respSdbk.ErrorMessage, logger, "ERROR");
                return respSdbk;
            }

            //상병기호검사
            if (!String.IsNullOrEmpty(req.Sick.Code))
            {
                // Runs only when a disease code is given. If the lookup's BoolValue is false, its
                // error message is returned under Unknown_Error.
                HResp hResp = IsExistSickSym(yadmId, req.Sick.Code);

                if(!hResp.BoolValue)
                {
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", hResp.ErrorMessage, validationResults: null);
                }
            }

            //보장기관검사
            bool isIns = true;
            // Applies to version "091" only. A 13-character Ssn is converted through getHpin and
            // the result is stored as SsnHpin. Any other length is copied through unchanged, and a
            // null Ssn leaves SsnHpin untouched.
            if (req.FomVer == "091")
            {
                if (req.Insured.Ssn != null)
                {
                    if (req.Insured.Ssn.Length == 13)
                    {
                        HResp hpinResp = getHpin(yadmId, req.Insured.Ssn);
                        req.Insured.SsnHpin = hpinResp.StringValue;
                    }
                    else
                    {
                        req.Insured.SsnHpin = req.Insured.Ssn;
                    }
                }

                // Only these five medical-aid and homeless-clinic insured types have their insurer
                // number checked. An empty number passes. A lookup whose HHospital is null marks
                // the number invalid.
                if (req.Insured.InsuredTp == HInsuredTpEnum.NonChoiceMedicalAid || 
                    req.Insured.InsuredTp == HInsuredTpEnum.ChoiceMedicalAidByReqOther || 
                    req.Insured.InsuredTp == HInsuredTpEnum.ChoiceMedicalAidByReqReturn ||
                    req.Insured.InsuredTp == HInsuredTpEnum.HomelessClinicByReqGeneral ||
                    req.Insured.InsuredTp == HInsuredTpEnum.HomelessClinicByReqTertiary)
                {
                    if (!String.IsNullOrEmpty(req.Insured.Number) && HSrchInsuredOrgList(yadmId, req.Insured.Number, null, "1").HHospital == null)
                    {
                        isIns = false;
                    }
                }
            }

            if (!isIns)
            {
                respSdbk.Success = false;
                respSdbk.ErrorCode = "Validate_Error";
                respSdbk.ErrorMessage = String.Format("보장기관기호 입력오류.\n 보장기관기호: {0}", req.Insured.Number);
                _logUtil.SaveErrorLog(respSdbk.ErrorMessage, logger, "ERROR");
                return respSdbk;
            }

            _logUtil.SaveErrorLog("의뢰서 수정", logger, "DEBUG");

            //의뢰서상태검사
            HReqSdbkStatEnum state;
            string smitTpCd;
            try
            {
                _logUtil.SaveErrorLog("상태조회", logger, "DEBUG");
                _logUtil.SaveErrorLog("의뢰서 ID : " + req.Id, logger, "DEBUG");
                // Reads the stored status and submission type for req.Id. Any exception here,
                // including a missing record, returns Unknown_Error with the exception message.
                HReqSdbkRcv sdbk = SearchStateById(yadmId, req.Id);
                state = sdbk.ReqSdbkStat;
                smitTpCd = sdbk.SmitTpCd;
                _logUtil.SaveErrorLog("상태조회", logger, "DEBUG");
                _logUtil.SaveErrorLog("상태 : " + state.ToDisplayValue(), logger, "DEBUG");

                // Under "091" the incoming ReqSdbkStat must equal the stored state, so this
                // operation never changes status; a mismatch returns Validate_Error.
                if (req.FomVer == "091" && req.ReqSdbkStat != state)
                {
                    _logUtil.SaveErrorLog("기존정보 : " + state.ToString(), logger, "DEBUG");
                    _logUtil.SaveErrorLog("입력정보 : " + req.ReqSdbkStat.ToString(), logger, "DEBUG");

                    string msg = "의뢰/회송번호 상태는 수정할 수 없습니다. 상태 수정을 이용해 주세요.";
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", msg, validationResults: null);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, validationResults: null);
            }

            //전자송부건 수정불가
            if (smitTpCd.Equals("H"))
            {
                respSdbk.Success = false;
                respSdbk.ErrorMessage = "복지부 연계건은 수정 불가";
                return respSdbk;
            }

            //매니저 조회
            var managerOrigin = SearchManagerID(yadmId, req.Id);
            // Rebuilds the stored document from the manager data plus the state read above. It
            // supplies the original number, sender and patient, and it is passed alongside req
            // when the bundle is built.
            HReq reqOrigin = new HReq(managerOrigin, state, yadmId);

            //의뢰/회송번호 수정여부 체크
            _logUtil.SaveErrorLog("의뢰/회송번호 변경여부 확인", logger, "DEBUG");
            // A null ReqSdbkNo skips this check. A non-null value must equal the stored number
            // exactly, or Validate_Error is returned.
            if (req.ReqSdbkNo != null)
            {
                if (req.ReqSdbkNo != reqOrigin.ReqSdbkNo)
                {
                    _logUtil.SaveErrorLog("기존정보 : " + reqOrigin.ReqSdbkNo, logger, "DEBUG");
                    _logUtil.SaveErrorLog("입력정보 : " + req.ReqSdbkNo, logger, "DEBUG");

                    string msg = "의뢰/회송번호를 변경할 수 없습니다.";
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", msg, validationResults: null);
                }
            }
            //의뢰서 수정권한 체크
            _logUtil.SaveErrorLog("수정 권한 확인", logger, "DEBUG");
            bool canUpdate = false;
            // Only the original sending institution may update, and only while the stored state is
            // Active, Suspended or Draft. Every other state, and every other institution, leaves
            // canUpdate false.
            if (yadmId.Equals(reqOrigin.SndYadm.Code))
            {
                switch (state)
                {
                    case HReqSdbkStatEnum.Active:
                    case HReqSdbkStatEnum.Suspended:
                    case HReqSdbkStatEnum.Draft:
                        // 수정 가능.
                        canUpdate = true;
                        break;
                }
            }

            if (!canUpdate)
            {
                _logUtil.SaveErrorLog("기존 병원 : " + reqOrigin.SndYadm.Code, logger, "DEBUG");
                _logUtil.SaveErrorLog("입력 병원 : " + yadmId, logger, "DEBUG");
                _logUtil.SaveErrorLog("현재 상태 : " + state.ToDisplayValue(), logger, "DEBUG");

                string msg = "수정할 권한이 없습니다.";
                return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", msg, validationResults: null);
            }
            //환자 RefereceID 생성
            _logUtil.SaveErrorLog("주민등록번호 변경여부 확인", logger, "DEBUG");
            string reference = string.Empty;
            // A fresh patient reference is resolved only when a numeric Ssn is supplied. Version
            // null or "090" always uses the NHIS insured type, and other versions use the
            // request's insured type. A failed lookup or an exception returns Unknown_Error.
            if (req.Ptnt != null && !string.IsNullOrEmpty(req.Ptnt.Ssn) && StringExtension.IsNumeric(req.Ptnt.Ssn))
            {
                try
                {
                    HResp hResp = null;
                    if (req.FomVer == null || req.FomVer == "090")
                    {
                        hResp = GetPatientReferenceBySsn(yadmId, req.Ptnt.Ssn, HInsuredTpEnum.NHIS);
                    }
                    else
                    {
                        hResp = GetPatientReferenceBySsn(yadmId, req.Ptnt.Ssn, req.Insured.InsuredTp);
                    }

                    if (hResp.Success)
                    {
                        _logUtil.SaveErrorLog("reference 생성", logger, "DEBUG");
                        reference = hResp.StringValue;
                    }
                    else
                    {
                        return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", hResp.ErrorMessage, validationResults: null);
                    }

                }
                catch (Exception ex)
                {
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, validationResults: null);
                }
            }
            else
            {
                // Without a usable Ssn, the reference comes from the stored manager data, and the
                // stored patient fills in a null req.Ptnt. A supplied patient object is kept as
                // sent.
                reference = ResourceUtil.GetPatientReference(managerOrigin);
                req.Ptnt = req.Ptnt ?? reqOrigin.Ptnt;
            }

            // The reference from either branch is stored on req.Ptnt, which is part of the req
            // object later passed to CreateRequest.
            req.Ptnt.Referenced = reference;

            // 파일 분류
            _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 start", logger, "DEBUG");

            // CheckFiles runs only when attachments exist. It replaces the list with its
            // classified result, which depends on the form version.
            if (req.ApndFiles != null && req.ApndFiles.Count() > 0)
            {
                req.ApndFiles = CheckFiles(req.ApndFiles, req.FomVer);
            }

            _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 end", logger, "DEBUG");
            _logUtil.SaveErrorLog("파일 업로드", logger, "DEBUG");

            //파일 업로드
            try
            {
                var Json = JsonUtil.SerializerJS(req.ApndFiles);

                _logUtil.SaveErrorLog("첨부파일 : " + Json, logger, "DEBUG");
                _logUtil.SaveErrorLog("의뢰회송 번호 : " + req.ReqSdbkNo, logger, "DEBUG");

                // Upload runs whatever the attachment count, keyed by document number and
                // institution. A fail result or an exception returns File_Error before anything is
                // sent to the FHIR server.
                Response<DBNull> response = UploadFIle(req.ApndFiles, req.ReqSdbkNo, yadmId);

                if (response.Result == Response<DBNull>.ResponseResults.fail)
                {
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", ex.Message, ex);
            }

            _logUtil.SaveErrorLog("수정 의뢰서 전송", logger, "DEBUG");
            // The client always uses the non-TLS security type. The URL below is derived from that
            // type plus the "baseDstu3" segment.
            FhirUtil client = new FhirUtil();
            client.SecurityType = HSecurityTypeEnum.NonTLS;

            //토큰 객체주입
            if (_useToken)
            {
                try
                {
                    // The header is built from the institution id, the application id and the
                    // shared public token. The token is passed by ref, so the call can replace the
                    // shared value. A null header, or any exception, returns Token_Error.
                    using (Elmetro.Token.Model.RequestHeader tokenHeader = _tokenUtil.SetRequestHeader(yadmId, _applicationId, ref PublicTokenService._publicToken))
                    {
                        if (tokenHeader != null)
                        {
                            client.TokenHeader = tokenHeader;
                        }
                        else
                        {
                            return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Token_Error", "토큰 에러");
                        }
                    }

                }
                catch (Exception ex)
                {
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Token_Error", "토큰 에러", ex);
                }
            }
            client.Url = GetRestUrl(client.SecurityType, "baseDstu3");
            _logUtil.SaveErrorLog("url : " + client.Url, logger, "DEBUG");

            string rrId = string.Empty;
            try
            {
                _logUtil.SaveErrorLog("RequstInfo - 수정", logger, "DEBUG");
                _logUtil.SaveErrorLog(JsonUtil.SerializerJS(req), logger, "DEBUG");
                _logUtil.SaveErrorLog("RequstInfo - 기존", logger, "DEBUG");
                _logUtil.SaveErrorLog(JsonUtil.SerializerJS(reqOrigin), logger, "DEBUG");

                // The transaction bundle is built from three inputs: the edited request, the
                // rebuilt stored request and the raw manager data.
                Bundle bundle = ResourceUtil.CreateRequest(req, reqOrigin, managerOrigin);

                Bundle response = client.Transaction(yadmId, bundle);
                // Each entry whose location starts with "ReferralRequest" sets rrId. For example,
                // "ReferralRequest/55/_history/2" splits into four parts, and index 1 gives "55".
                // If several entries match, the last one wins; if none match, rrId stays empty.
                foreach (Bundle.EntryComponent e in response.Entry)
                {
                    if (e.Response.Location.StartsWith("ReferralRequest"))
                    {
                        rrId = e.Response.Location.Split('/')[1];
                        _logUtil.SaveErrorLog(e.Response.Location, logger, "DEBUG");
                    }
                }

                // The stored record is read back by that id and returned in place of respSdbk, so
                // the caller receives server-side values, including the relay number used for the
                // file update.
                HRespReqSdbkSnd rcvRes = SearchSendingReferrlByReferralRequestId(yadmId, rrId);

                // 영상파일 처리여부 수정.
                UpdateFileUpload(req.YadmId, FileUpListUtil.BizMode.REQSDBK, FileUpListUtil.FileUpMode.REQ, req.ReqSdbkNo, rcvRes.Referral.ReqSdbkRlyNo);

                return rcvRes;
            }
            catch (Exception ex)
            {
                // Any exception from the transaction, read-back or file update returns
                // Fhir_Server_Error carrying only the message, without the exception object.
                return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Fhir_Server_Error", ex.Message);
            }
        }

        /// <summary>
        /// Creates a new document. It follows the same pipeline as HUpdReq but adds a date rule and
        /// a duplicate-number check, and it skips the state, ownership and number-change checks
        /// that only apply to existing records.
        /// </summary>
        public HRespReqSdbkSnd HCreSdbk(string yadmId, HSdbk sdbk)
        {
            //송부서 검사
            using (HRespReqSdbkSnd respSdbk = new HRespReqSdbkSnd())
            {
                sdbk.YadmId = yadmId;

                List<ValidationResult> validationResults = sdbk.Validation(true);

                // validateReqSdbkDate supplies the minimum passed to DateValidation. A non-null
                // date result is appended to the model results, so both kinds of error are
                // reported together.
                string min = validateReqSdbkDate(yadmId);

                ValidationResult dateValidationResult = sdbk.DateValidation(min);

                if (dateValidationResult != null)
                {
                    validationResults.Add(dateValidationResult);
                }

                if (validationResults.Count > 0)
                {
                    _logUtil.SaveErrorLog(ValidateUtil.GetMessage(respSdbk.ValidationResults), logger, "INFO");

                    respSdbk.Success = false;
                    respSdbk.ErrorCode = "Validate_Error";
                    respSdbk.ValidationResults = validationResults.ToArray();
                    respSdbk.ErrorMessage = ValidateUtil.GetMessage(respSdbk.ValidationResults);
                    _logUtil.SaveErrorLog(respSdbk.ErrorMessage, logger, "ERROR");
                    return respSdbk;
                }

                string rcvYadm = null;
                //수신기관 체크
                bool isRcv = true;

                // Every receiving institution must be found. The loop stops at the first one with
                // an empty HospitalList, and rcvYadm still holds that code for the message. For
                // example, with three receivers where the second is unknown, the loop breaks at i
                // = 1 and the message names the second code. Version null or "090" searches with
                // insured type None.
                for (int i = 0; i < sdbk.RcvYadms.Length; i++)
                {
                    rcvYadm = sdbk.RcvYadms[i].Code;

                    var hRespHospitalList = HSrchSdbkYadmList(sdbk.YadmId, rcvYadm, null, null, null, null, null, null, null,
                        sdbk.FomVer == null || sdbk.FomVer == "090" ? HInsuredTpEnum.None : sdbk.Insured.InsuredTp, false, "1");

                    if (hRespHospitalList.HospitalList.Length == 0)
                    {
                        isRcv = false;
                        break;
                    }
                }

                if (!isRcv)
                {
                    respSdbk.Success = false;
                    respSdbk.ErrorCode = "Validate_Error";
                    respSdbk.ErrorMessage = String.Format("수신기관 입력오류.\n 요양기호: {0}", rcvYadm);
                    _logUtil.SaveErrorLog(respSdbk.ErrorMessage, logger, "ERROR");
                    return respSdbk;
                }

                //보장기관검사
                bool isIns = true;
                // Same HPIN rule as the update path. Only NonChoiceMedicalAid and
                // HomelessClinicBySdbk have their insurer number looked up, and an empty number
                // passes.
                if (sdbk.FomVer == "091")
                {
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

                    if (sdbk.Insured.InsuredTp == HInsuredTpEnum.NonChoiceMedicalAid || 
                        sdbk.Insured.InsuredTp == HInsuredTpEnum.HomelessClinicBySdbk)
                    {
                        if (!String.IsNullOrEmpty(sdbk.Insured.Number) && HSrchInsuredOrgList(yadmId, sdbk.Insured.Number, null, "1").HHospital == null)
                        {
                            isIns = false;
                        }
                    }
                }

                if (!isIns)
                {
                    respSdbk.Success = false;
                    respSdbk.ErrorCode = "Validate_Error";
                    respSdbk.ErrorMessage = String.Format("보장기관기호 입력오류.\n 보장기관기호: {0}", sdbk.Insured.Number);
                    _logUtil.SaveErrorLog(respSdbk.ErrorMessage, logger, "ERROR");
                    return respSdbk;
                }

                //상병기호검사
                if (!String.IsNullOrEmpty(sdbk.Sick.Code))
                {
                    // Runs only for a non-empty disease code. If BoolValue is false, the lookup's
                    // message is returned under Unknown_Error.
                    HResp hResp = IsExistSickSym(yadmId, sdbk.Sick.Code);
                    if(!hResp.BoolValue)
                    {
                        return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", hResp.ErrorMessage, validationResults: null);
                    }

                }
                //의뢰서번호 중복검사
                try
                {
                    // The duplicate check fails when the call is unsuccessful or when BoolValue is
                    // false. In both cases hResp's own error code and message are forwarded, and
                    // BoolValue true lets creation continue. An exception returns Unknown_Error.
                    using (HResp hResp = CountDupByReferralID(yadmId, sdbk.ReqSdbkNo))
                    {
                        if (!hResp.Success)
                        {
                            return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), hResp.ErrorCode, hResp.ErrorMessage, validationResults: null);
                        }

                        if (!hResp.BoolValue)
                        {
                            return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), hResp.ErrorCode, hResp.ErrorMessage, validationResults: null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, validationResults: null);
                }

                // 파일 분류
                _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 start", logger, "DEBUG");
                // CheckFiles runs only for a non-empty attachment list and replaces it with the
                // classified, version-dependent result.
                if (sdbk.ApndFiles != null && sdbk.ApndFiles.Count() > 0)
                {
                    sdbk.ApndFiles = CheckFiles(sdbk.ApndFiles, sdbk.FomVer);
                }
                _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 end", logger, "DEBUG");

                //파일 업로드
                try
                {
                    // Files are uploaded before the patient reference is resolved. A failure in
                    // the reference or FHIR steps below therefore comes after the files are
                    // already uploaded.
                    Response<DBNull> response = UploadFIle(sdbk.ApndFiles, sdbk.ReqSdbkNo, yadmId);

                    if (response.Result == Response<DBNull>.ResponseResults.fail)
                    {
                        return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", response.ErrorMessage, validationResults: null);
                    }
                }
                catch (Exception ex)
                {
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", ex.Message, ex, validationResults: null);
                }


                try
                {
                    //환자 RefereceID 생성
                    HResp hResp = null;
                    // Unlike the update path, Ptnt.Ssn is always used here, with no fallback to
                    // stored data. Version null or "090" uses NHIS, and other versions use the
                    // document's insured type.
                    if (sdbk.FomVer == null || sdbk.FomVer == "090")
                    {
                        hResp = GetPatientReferenceBySsn(yadmId, sdbk.Ptnt.Ssn, HInsuredTpEnum.NHIS);
                    }
                    else
                    {
                        hResp = GetPatientReferenceBySsn(yadmId, sdbk.Ptnt.Ssn, sdbk.Insured.InsuredTp);
                    }
                    if (hResp.Success)
                    {
                        sdbk.Ptnt.Referenced = hResp.StringValue;
                    }
                    else
                    {
                        return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", hResp.ErrorMessage, validationResults: null);
                    }
                    
                }
                catch (Exception ex)
                {
                    _logUtil.SaveErrorLog(ex.Message, logger, "ERROR");
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, validationResults: null);
                }

                //송부서 FHIR서버 전송
                FhirUtil client = new FhirUtil();
                client.SecurityType = HSecurityTypeEnum.NonTLS;

                //토큰 객체주입
                if (_useToken)
                {
                    // The header returned by SetRequestHeader is assigned directly, including a
                    // null result, and the shared public token is passed by ref.
                    client.TokenHeader = _tokenUtil.SetRequestHeader(yadmId, _applicationId, ref PublicTokenService._publicToken);
                }
                client.Url = GetRestUrl(client.SecurityType, "baseDstu3");
                _logUtil.SaveErrorLog("url : " + client.Url, logger, "DEBUG");

                Bundle bundle = ResourceUtil.CreateSendback(sdbk);

                if (_useToken)
                { 
                    // With tokens enabled, the complete bundle (SummaryType.False, meaning no
                    // summary trimming) is serialized to JSON and passed to the token service's
                    // signing call.
                    string bundleJson = FhirSerializer.SerializeResourceToJson(bundle, SummaryType.False);

                    _tokenUtil.TokenService.GetSignedData(bundleJson);
                }

                string rrId = string.Empty;
                try
                {
                    Bundle response = client.Transaction(yadmId, bundle);

                    _logUtil.SaveErrorLog("[ResponseInfo]", logger, "DEBUG");
                    // Same location parsing as the update path: the id is the second
                    // slash-separated part of each "ReferralRequest" location, and the last match
                    // wins.
                    foreach (Bundle.EntryComponent e in response.Entry)
                    {
                        if (e.Response.Location.StartsWith("ReferralRequest"))
                        {
                            rrId = e.Response.Location.Split('/')[1];
                            _logUtil.SaveErrorLog(e.Response.Location, logger, "DEBUG");
                        }
                    }
                    _logUtil.SaveErrorLog("[ResponseResult]", logger, "DEBUG");
                    _logUtil.SaveErrorLog("Result : Success", logger, "DEBUG");

                    // The stored record is read back by rrId and returned. Its relay number is
                    // used to mark this document's uploaded files with the SDBK mode.
                    HRespReqSdbkSnd rcvRes = SearchSendingReferrlByReferralRequestId(yadmId, rrId);

                    // 영상파일 처리여부 수정
                    UpdateFileUpload(sdbk.YadmId, FileUpListUtil.BizMode.REQSDBK, FileUpListUtil.FileUpMode.SDBK, sdbk.ReqSdbkNo, rcvRes.Referral.ReqSdbkRlyNo);

                    return rcvRes;
                }
                catch (Exception ex)
                {
                    // Any exception from the transaction, read-back or file update returns
                    // Unknown_Error together with the exception.
                    return ResponseError(respSdbk, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, validationResults: null);
                }
            }
        }
    }
}
