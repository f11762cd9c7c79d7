/*
 * Registers a referral or send-back: HCreReq checks the request, uploads new attachments, builds a
 * FHIR transaction bundle and posts it, then reads the stored referral back and returns it.
 * Validation runs in a fixed order: local field checks plus a server date check, the receiving
 * institution, the diagnosis code, the insured organization, and then a duplicate referral number
 * check. Any failure returns an error response before anything is uploaded or posted. When
 * _useToken is set, each outbound call first gets a header from _tokenUtil, passing
 * PublicTokenService._publicToken by ref so the callee can replace that shared token. UploadFIle
 * and CompareBundle are public helpers; UploadFIle writes server paths back onto the attachment
 * objects that the bundle later carries.
 */
#region using
using Elmetro.Di.Api.Model;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.File;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;

using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;
using Elmetro.Di.Api.Enum;
#endregion

namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// 구현 서비스 입니다.
    /// </summary>
    public partial class Service : IService, IDisposable
    {
        #region CreateRequest
        /// <summary>
        /// 요양기관이 의료기관에 진료의뢰 및 회송을 등록할 때 사용한다.
        /// </summary>
        /// <param name="req">의뢰 객체</param>
        /// <returns></returns>
        /// <remarks>
        /// {
        ///     "LclinicRcptNo": 9876543210,
        ///     "ReqSdbkNo": "363456361662",
        ///     "ReqSdbkSt": 1,
        ///     "HPtnt":{ "Ssn": 9876543210, "Ptntnm":"홍길동"},
        ///     "HAsmdHcspYadmIDs" :[ {"IDNO":"111111”,"NAME": 의료기관명”}, {"IDNO":"111112”,"NAME": "의료기관명”}, {"IDNO":"111113”,"NAME": "의료기관명”} ],
        ///     "MangYadmID": {"IDNO":"111111","NAME":"의료기관명"},
        ///     "ReqSdbkDt": "20180101",
        ///     "RcvDeptCode": "00",
        ///     "HeadOpinion": "진료의견",
        ///     "ReqSdbkYn": "Y",
        ///     "RqstSpcYn":"N",
        ///     "ExrqAsmdYn":"N",
        ///     "AddNoYadmID":{"IDNO":"111111","NAME":"의료기관명"},
        ///     "AddNoPayYadmID":{"IDNO":"111112","NAME":"의료기관명"},
        ///     "AddNoYadmIDs":[{"IDNO":"111113" ,"NAME":"의료기관명"}, {"IDNO":"111114","NAME":"의료기관명"}],
        ///     "TrmsMdexpYn":"Y",
        ///     "TrmnGssGd":"N",
        ///     "HApndFiles":[{"FileNm":"test","FileTp":"jpg"},{"FileNm":"test1","FileTp":"pdf","FileSz":3,"ApndFiles":"Binary_Data"},{"FileNm":"test2","FileTp":"png","FileSz":3,"ApndFiles":"Base64String==="}],
        ///     "HSick":{"RsdnDgsNm":"병명","OccpDgsNm":null,"HDgslvl":1,"HDgslft":0,"MedExmPrgDt":"20180725","RsdnDgsCd":"S220","OccpDgsCd":"N75"},
        ///     "RsneSdbkCont":"소견내용",
        ///     "LastHstr":"소견내용",
        ///     "PtntJdgm":"소견내용",
        ///     "HReclMedMets":[{"IDNO":0,"NAME":"초음파진단료","Seq":"","Performer":"파견의사","HpecDrNm":"파견전문의명","HpecSpcNm":"진료과목명"}],
        ///     "PrcSckgs":"소견내용",
        ///     "MedHstrDt":"20180301~20180722",
        ///     "AddNoRsneCd":0,
        ///     "HClncGrp":{"ClncSectNm":null,"PaYn":"Y","ClncGrpId":0,"ClncGrpCd":0,"ClncGrpNm":"항암화학요법","ClncPathSbstEmrtYn":"Y","RegAmphNmscId":0,"RegAmphNmscCd":0,"RegAmphNmscNm":"구강내소화관암 Erbitux(cetuximab) 병용 각 레자/No.5A (oxaliplatin+5FU) / FOLFOX(group A)","RegAmphNmscNm2":null,"RegAmphNmscTotCnt":2,"RegAmphClncPathRgt":0,"AmphRegEvtGd":1,"TgtDgsCnd":"메스꺼움","BldglLvl":0,"PtntTkAmtId":"999999"},
        ///     "MgtNo":"2018062100003750135560800267”,
        ///     "LprNo":"C213090112”,
        ///     "RcblNo":"TO1819653465124”,
        ///     "MedHstr":[ {"OcnsDt":"20180101","AmphClafcCd":"소화기계통의 질환","HmethdSrgclCd":"AA8050","HmethdSrgclNm":"핵의학적 방사성 동위원소 치료","InmPresDatCnt":7 } ],
        ///     "RcprAttcPrdNum":9603131020174492598,
        ///     "RcprAttcPrdNmgsDscd":"3",
        ///     "HMedSbjcSckgs":[ {"RcpnApbtCid":"C399","RcpnApbtCont":"소견내용"} ]
        /// }
        /// </remarks>
        public HRespReqSdbkSnd HCreReq(string yadmId, HReq req)
        {
            // 응답
            using (var response = new HRespReqSdbkSnd())
            {
                // The request body is logged at DEBUG level around each stage, so the log shows
                // which stage the method reached before it returned.
                _logUtil.SaveErrorLog("CreateRequest validation start", logger, "DEBUG");

                // The caller's institution code is stored on the request before validation, so
                // Validation and the later bundle building both see it.
                req.YadmId = yadmId;

                // 데이터 검증
                List<ValidationResult> validationResults = req.Validation(true);

                // 의뢰일자는 현재 날짜보다 클수 없다.
                string resultJudge = validateReqSdbkDate(yadmId);
                // DateValidation gets the raw text from the rv/validDate endpoint and returns null
                // when it finds no problem; only a non-null result is added to the list.
                ValidationResult dateValidResult = req.DateValidation(resultJudge);

                if (dateValidResult != null)
                {
                    validationResults.Add(dateValidResult);
                }

                // 데이터 검증 결과
                if (validationResults.Count > 0)
                {
                    // The summary is logged here, and again after the response fields are filled,
                    // so both log entries come from the same collected results.
                    _logUtil.SaveErrorLog(ValidateUtil.GetMessage(response.ValidationResults), logger, "INFO");

                    response.Success = false;
                    response.ErrorCode = "Validate_Error";
                    response.ValidationResults = validationResults.ToArray();
                    response.ErrorMessage = ValidateUtil.GetMessage(response.ValidationResults);
                    _logUtil.SaveErrorLog(response.ErrorMessage, logger, "ERROR");

                    return response;
                }

                bool isExist = false;
                HRespYadm rcvHps = null;

                // Form version "091" narrows the search to the entered receiving code and the
                // insured type. For that version, SpcCliYn picks the clinic-request type instead
                // of All. Other versions fetch the caller's whole receivable list.
                if (req.FomVer == "091")
                {
                    if (req.SpcCliYn)
                    {
                        rcvHps = HSrchReqRcvYadmList(yadmId, req.RcvYadm.Code, "", "", HRcvYadmTpEnum.ClinicRequest, req.Insured.InsuredTp, "1");
                    }
                    else
                    {
                        rcvHps = HSrchReqRcvYadmList(yadmId, req.RcvYadm.Code, "", "", HRcvYadmTpEnum.All, req.Insured.InsuredTp, "1");
                    }
                }
                else
                {
                    rcvHps = HSrchReqRcvYadmList(yadmId, "");
                }

                // A linear scan for an exact code match. If the search returned an empty list,
                // isExist stays false and the request is rejected below.
                for (int i = 0; i < rcvHps.HHospital.Length; i++)
                {
                    if (req.RcvYadm.Code == rcvHps.HHospital[i].Code)
                    {
                        isExist = true;
                        break;
                    }
                }

                // A receiving institution that the search did not return is rejected with its code
                // in the message, before the diagnosis or insured checks run.
                if (!isExist)
                {
                    response.Success = false;
                    response.ErrorCode = "Validate_Error";
                    response.ErrorMessage = "수신기관 입력오류.\n요양기호: " + req.RcvYadm.Code;
                    _logUtil.SaveErrorLog(response.ErrorMessage, logger, "ERROR");

                    return response;
                }

                // 상병분류기 코드는 실제 존재하는 코드여야 하고 주별상병이어야 함.
                if (!string.IsNullOrEmpty(req.Sick.Code))
                {
                    // IsExistSickSym reports an invalid code through BoolValue while Success stays
                    // true, so this check reads BoolValue and passes the server message through.
                    HResp result = IsExistSickSym(yadmId, req.Sick.Code);

                    if (!result.BoolValue)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", result.ErrorMessage);
                    }
                }

                bool isValidInsured = true;

                // The HPIN conversion and the insured-organization check apply only to form
                // version "091". Other versions skip them, so isValidInsured stays true for them.
                if (req.FomVer == "091")
                {
                    if (req.Insured.Ssn != null)
                    {
                        // A 13-character Ssn is sent to getHpin and replaced by the returned
                        // value; any other length is copied unchanged. A null Ssn leaves SsnHpin
                        // as it was.
                        if (req.Insured.Ssn.Length == 13)
                        {
                            HResp hpinResult = getHpin(yadmId, req.Insured.Ssn);
                            req.Insured.SsnHpin = hpinResult.StringValue;
                        }
                        else
                        {
                            req.Insured.SsnHpin = req.Insured.Ssn;
                        }
                    }

                    // Only these five medical-aid and homeless-clinic insured types need a
                    // registered insurer number. An empty Number is not checked at all.
                    if (req.Insured.InsuredTp == HInsuredTpEnum.NonChoiceMedicalAid
                        || req.Insured.InsuredTp == HInsuredTpEnum.ChoiceMedicalAidByReqOther
                        || req.Insured.InsuredTp == HInsuredTpEnum.ChoiceMedicalAidByReqReturn
                        || req.Insured.InsuredTp == HInsuredTpEnum.HomelessClinicByReqGeneral
                        || req.Insured.InsuredTp == HInsuredTpEnum.HomelessClinicByReqTertiary)
                    {
                        // 지정기호 입력오류
                        if (!string.IsNullOrEmpty(req.Insured.Number) && HSrchInsuredOrgList(yadmId, req.Insured.Number, null, "1").HHospital == null)
                        {
                            // HSrchInsuredOrgList returning a null HHospital means the number
                            // matched no organization.
                            isValidInsured = false;
                        }
                    }
                }

                if (!isValidInsured)
                {
                    response.Success = false;
                    response.ErrorCode = "Validate_Error";
                    response.ErrorMessage = "보장기관기호 입력오류.\n 보장기관기호: " + req.Insured.Number;
                    _logUtil.SaveErrorLog(response.ErrorMessage, logger, "ERROR");

                    return response;
                }

                _logUtil.SaveErrorLog("validation end", logger, "DEBUG");

                #region 의뢰서 번호 중복체크
                _logUtil.SaveErrorLog("의뢰/회송 번호 중복체크 start", logger, "DEBUG");

                try
                {
                    // CountDupByReferralID sets BoolValue false when the referral number is
                    // already in use; its message is returned unchanged under Unknown_Error.
                    using (var result = CountDupByReferralID(yadmId, req.ReqSdbkNo))
                    {
                        if (!result.BoolValue)
                        {
                            return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", result.ErrorMessage);
                        }
                    }

                    _logUtil.SaveErrorLog("의뢰/회송 번호 중복체크 end", logger, "DEBUG");
                }
                catch (Exception e)
                {
                    // Exceptions from the duplicate check become an Unknown_Error response
                    // carrying the exception, not a thrown fault.
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
                }
                #endregion

                #region 영상파일검사 및 대용량 업로드 분류

                _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 start", logger, "DEBUG");

                if (req.ApndFiles != null && req.ApndFiles.Count() > 0)
                {
                    // CheckFiles may replace the attachment array, and the result is stored back
                    // on req. The upload below and the bundle built from req then use the checked
                    // list.
                    req.ApndFiles = CheckFiles(req.ApndFiles, req.FomVer);
                }

                _logUtil.SaveErrorLog("영상파일검사 및 대용량 업로드 분류 end", logger, "DEBUG");
                #endregion

                #region 대용량 파일 업로드
                try
                {
                    _logUtil.SaveErrorLog("파일 업로드 start", logger, "DEBUG");

                    // Runs even when there are no attachments; UploadFIle then returns SUCCESS
                    // without contacting the file server.
                    var uploadResponse = UploadFIle(req.ApndFiles, req.ReqSdbkNo, yadmId);

                    if (uploadResponse.Result == HResultEnum.FAILURE)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", uploadResponse.ErrorMessage);
                    }

                    _logUtil.SaveErrorLog("파일 업로드 end", logger, "DEBUG");
                }
                catch (Exception e)
                {
                    // Exceptions thrown inside UploadFIle, such as a referral number too short for
                    // its Substring, are reported here as File_Error.
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "File_Error", e.Message, e);
                }

                #endregion
                #region referenced 생성
                try
                {
                    _logUtil.SaveErrorLog("주민등록번호 생성 start", logger, "DEBUG");

                    HResp result = null;

                    // A missing or "090" form version always resolves the patient reference as
                    // NHIS; later versions use the entered insured type.
                    if (req.FomVer == null || req.FomVer == "090")
                    {
                        result = GetPatientReferenceBySsn(yadmId, req.Ptnt.Ssn, HInsuredTpEnum.NHIS);
                    }
                    else
                    {
                        result = GetPatientReferenceBySsn(yadmId, req.Ptnt.Ssn, req.Insured.InsuredTp);
                    }

                    if (result.Success)
                    {
                        // The patient reference must be set before ResourceUtil.CreateRequest
                        // builds the bundle, which is why this step comes after validation and
                        // upload.
                        req.Ptnt.Referenced = result.StringValue;
                    }
                    else
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", result.ErrorMessage);
                    }

                    _logUtil.SaveErrorLog("주민등록번호 생성 end", logger, "DEBUG");
                }
                catch (Exception ex)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex);
                }

                #endregion

                #region FHIR

                _logUtil.SaveErrorLog("의뢰서 작성", logger, "DEBUG");

                var f = new FhirUtil();
                // The FHIR client is fixed to NonTLS, and the same type is passed to GetRestUrl
                // below so the base URL matches it.
                f.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    try
                    {
                        // The header object is disposed when this block ends, after it has been
                        // assigned to f.TokenHeader, so the later Transaction call uses that
                        // disposed instance.
                        using (Token.Model.RequestHeader tokenHeader = _tokenUtil.SetRequestHeader(yadmId, _applicationId, ref PublicTokenService._publicToken))
                        {
                            if (tokenHeader == null)
                            {
                                // A null header is reported as Token_Error. Exceptions while
                                // building it are reported as Certificate_Error instead.
                                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Token_Error", "토큰 에러");
                            }
                            else
                            {
                                f.TokenHeader = tokenHeader;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Certificate_Error", e.Message, e);
                    }
                }

                f.Url = GetRestUrl(f.SecurityType, "baseDstu3");
                _logUtil.SaveErrorLog("url : " + f.Url, logger, "DEBUG");

                // The bundle is built from req after every field above, including the server file
                // paths and the patient reference, has been filled in.
                var newBundle = ResourceUtil.CreateRequest(req);

                if (_useToken)
                {
                    // SummaryType.False serializes the full resource. The signature is computed
                    // over the bundle as it stands before AddSignature changes it.
                    string requestJSON = FhirSerializer.SerializeResourceToJson(newBundle, Hl7.Fhir.Rest.SummaryType.False);

                    using (Token.Model.Sign signData = this._tokenUtil.TokenService.GetSignedData(requestJSON))
                    {
                        // If signing fails, the unsigned bundle is sent without any error being
                        // reported.
                        if (signData.Success)
                        {
                            string signature = JsonUtil.SerializerJS(signData);

                            newBundle = ResourceUtil.AddSignature(newBundle, signature);
                        }
                    }
                }
                #endregion

                var sendId = string.Empty;

                try
                {
                    _logUtil.SaveErrorLog("의뢰서 전송 start", logger, "DEBUG");

                    // Posts the whole bundle as one FHIR transaction; any exception from the
                    // server call lands in the catch below as Fhir_Server_Error.
                    var resultInfo = f.Transaction(yadmId, newBundle);

                    var responseString = new StringBuilder();
                    
                    // 반환되는 sendId 가져오기(201)
                    foreach (var entry in resultInfo.Entry)
                    {
                        // Only entries whose response Location starts with "ReferralRequest" give
                        // the id. If several match, the last one wins; if none match, sendId stays
                        // empty.
                        if (entry.Response.Location.StartsWith("ReferralRequest"))
                        {
                            // Takes the second path segment: for example,
                            // "ReferralRequest/123/_history/1" splits into
                            // ["ReferralRequest","123","_history","1"] and yields "123".
                            sendId = entry.Response.Location.Split('/')[1];
                            _logUtil.SaveErrorLog(entry.Response.Location, logger, "DEBUG");
                        }
                    }

                    _logUtil.SaveErrorLog("의뢰서 전송 end", logger, "DEBUG");
                    _logUtil.SaveErrorLog(responseString.ToString(), logger, "DEBUG");

                    // 의뢰일련번호를 가지고 다시 조회해서 반환한다.
                    var resp = SearchSendingReferrlByReferralRequestId(yadmId, sendId);

                    // The file upload record is tied to the referral only after the read-back
                    // succeeds, using the relay number returned by the server.
                    UpdateFileUpload(req.YadmId, FileUpListUtil.BizMode.REQSDBK, FileUpListUtil.FileUpMode.REQ, req.ReqSdbkNo, resp.Referral.ReqSdbkRlyNo);

                    // The caller gets the re-queried referral, not the transaction result.
                    return resp;
                }
                catch (Exception e)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Fhir_Server_Error", e.Message, e);
                }
            }
        }
        #endregion

        #region private


        /// <summary>
        /// 
        /// </summary>
        /// <param name="yadmId"></param>
        /// <returns></returns>
        private string validateReqSdbkDate(string yadmId)
        {
            // Returns the server's plain-text answer, which HCreReq passes to DateValidation as
            // the date judgement.
            HttpUtil request = new HttpUtil();
            request.SecurityType = HSecurityTypeEnum.NonTLS;

            if (_useToken)
            {
                HResp tokenResult = this._tokenUtil.SetRequestHeader(request, yadmId, _applicationId, ref PublicTokenService._publicToken);

                if (!tokenResult.Success)
                {
                    // On token failure this message text is returned in place of a server answer,
                    // and DateValidation receives it as resultJudge.
                    return "헤더 정보가 없습니다.";
                }
            }

            // The rv/validDate endpoint is called with GET and no query parameters; only the token
            // header identifies the caller.
            string url = GetRestUrl(request.SecurityType, "rv/validDate");
            request.Url = url;
            _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

            return request.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText);
        }

        /// <summary>
        /// 상병분류기호 유효성체크
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private HResp IsExistSickSym(string yadmId, string code)
        {
            // Two kinds of result are possible: Success with BoolValue set to true or false for a
            // valid or invalid code, or an error response from ResponseError for token,
            // empty-reply or exception failures.
            HResp result = new HResp();

            // 점(.) 특수문자 포함 
            if (code.Contains("."))
            {
                result.Success = true;
                result.BoolValue = false;
                result.ErrorCode = "Validate_Error";
                result.ErrorMessage = "상병분류기호에는 특수문자가 들어갈 수 없습니다. 상병분류기호를 확인하세요.";

                return result;
            }

            using (var request = new HttpUtil())
            {
                _logUtil.SaveErrorLog("IsExistSickSym start", logger, "DEBUG");

                request.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    HResp tokenResult = this._tokenUtil.SetRequestHeader(request, yadmId, _applicationId, ref PublicTokenService._publicToken);

                    if (!tokenResult.Success)
                    {
                        return ResponseError(result, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResult.ErrorCode, tokenResult.ErrorMessage);
                    }
                }

                // The code is appended as the last URL path segment, as in
                // .../rv/sick/validationSickSym/S220.
                request.Url = $"{GetRestUrl(request.SecurityType, "rv/sick/validationSickSym")}/{code}";
                _logUtil.SaveErrorLog("url : " + request.Url, logger, "DEBUG");

                try
                {
                    string response = request.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText);

                    // An empty reply is treated as a server fault, not as an invalid code.
                    if (string.IsNullOrEmpty(response))
                    {
                        return ResponseError(result, HErrorType.Error, MethodBase.GetCurrentMethod(), "Fhir_Server_Error", "상병기호 조회 오류");
                    }

                    // The reply is read as a count: "0" or a negative value marks the code as
                    // invalid, and "1" or more marks it as valid. Non-numeric text makes
                    // Convert.ToInt32 throw, which the catch turns into Unknown_Error.
                    if (Convert.ToInt32(response) <= 0)
                    {
                        result.Success = true;
                        result.BoolValue = false;
                        result.StringValue = response;
                        result.ErrorCode = "Validate_Error";
                        result.ErrorMessage = "상병분류기호 오류입니다. 상병분류기호를 확인하세요.";
                    }
                    else
                    {
                        SuccessLog(MethodBase.GetCurrentMethod(), "Success");

                        result.Success = true;
                        result.BoolValue = true;
                        result.StringValue = response;
                    }

                    _logUtil.SaveErrorLog("IsExistSickSym end", logger, "DEBUG");

                    return result;
                }
                catch (Exception e)
                {
                    return ResponseError(result, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
                }
            }
        }

        /// <summary>
        /// 파일 업로드
        /// </summary>
        /// <param name="attfiles"></param>
        /// <param name="reqSdbkNo"></param>
        public Response<DBNull> UploadFIle(HApndFile[] attfiles, string reqSdbkNo, string yadmId)
        {
            // Starts as SUCCESS and changes only on the first token or upload failure, which
            // returns at once. Files uploaded before that failure keep their updated
            // ServerFilePath.
            var response = new Response<DBNull>();
            response.Result = HResultEnum.SUCCESS;

            _logUtil.SaveErrorLog("파일 업로드", logger, "DEBUG");

            if (attfiles != null && attfiles.Count() > 0)
            {
                // One uploader is shared by all files, and its URL comes from the same NonTLS
                // security type.
                var uploader = new FileUpDownloader();
                uploader.SecurityType = HSecurityTypeEnum.NonTLS;
                uploader.Url = GetFileUrl(uploader.SecurityType, "upload");
                _logUtil.SaveErrorLog("url : " + uploader.Url, logger, "DEBUG");

                foreach (var item in attfiles)
                {
                    // Each file falls into one of three cases. With no Id and a ServerFilePath, it
                    // was already uploaded and is marked Create without uploading again. With an
                    // Id, it is an existing server file and is marked None. With neither, it is
                    // uploaded below.
                    if (string.IsNullOrEmpty(item.Id))
                    {
                        if (!string.IsNullOrEmpty(item.ServerFilePath))
                        {
                            item.Type = HModelType.Create;
                            continue;
                        }
                    }
                    else
                    {
                        item.Type = HModelType.None;
                        continue;
                    }

                    var info = new HFileInfo();
                    info.ReferralType = HReqSdbkTpEnum.Request;
                    info.FileName = item.FileNm;
                    info.RequestSendBackNumber = reqSdbkNo;
                    info.FileType = item.FileTp;
                    info.FilePath = item.LocalFilePath;
                    info.Size = item.FileSz.ToString();
                    // The first 8 characters of the referral number are used as the organization
                    // number. A referral number shorter than 8 characters makes Substring throw.
                    info.OrganizationNumber = reqSdbkNo.Substring(0, 8);

                    _logUtil.SaveErrorLog("[RequestInfo]", logger, "DEBUG");
                    _logUtil.SaveErrorLog(JsonUtil.SerializerJS(info), logger, "DEBUG");

                    // The token header is set again before every upload, so each upload can pick
                    // up a refreshed shared token.
                    if (_useToken)
                    {
                        HResp tokenResponse = this._tokenUtil.SetRequestHeader(uploader, yadmId, _applicationId, ref PublicTokenService._publicToken);

                        if (!tokenResponse.Success)
                        {
                            response.Result = HResultEnum.FAILURE;
                            response.ErrorCode = tokenResponse.ErrorCode;
                            response.ErrorMessage = tokenResponse.ErrorMessage;
                            return response;
                        }
                    }

                    Response<HFileInfo> uploadResponse = uploader.Upload<Response<HFileInfo>>(info);

                    _logUtil.SaveErrorLog("[ResponseInfo]", logger, "DEBUG");
                    _logUtil.SaveErrorLog(JsonUtil.SerializerJS(uploadResponse), logger, "DEBUG");

                    if (uploadResponse.Result == HResultEnum.FAILURE)
                    {
                        response.Result = HResultEnum.FAILURE;
                        response.ErrorCode = uploadResponse.ErrorCode;
                        response.ErrorMessage = uploadResponse.ErrorMessage;

                        _logUtil.SaveErrorLog("[ResponseError]", logger, "DEBUG");
                        _logUtil.SaveErrorLog(uploadResponse.ErrorMessage, logger, "DEBUG");

                        return response;
                    }

                    // Only the first returned file record is used; its server path is what the
                    // bundle later refers to.
                    HFileInfo fileInfo = uploadResponse.Data.FirstOrDefault();

                    item.ServerFilePath = fileInfo.FilePath;
                    item.Type = HModelType.Create;
                }
            }

            return response;
        }

        /// <summary>
        /// 반환용 번들에 추가된 foward/backward 구문을 요청 번들쪽에 추가한다.
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="targatBundel"></param>
        /// <param name="bundle"></param>
        /// <returns></returns>
        public Bundle CompareBundle(string yadmId, Bundle targatBundel, Bundle bundle)
        {
            // A null bundle leaves targatBundel unchanged. Otherwise targatBundel is changed in
            // place and the same instance is returned.
            if (bundle != null)
            {
                // 반환 된 결과에 ServiceResquest 옆에 자동으로 Reference 추가 되었음으로 해당 부분 추가된 것을 catch 시킴
                foreach (Bundle.EntryComponent item in bundle.Entry)
                {
                    bool isExist = false;

                    foreach (var item1 in targatBundel.Entry)
                    {
                        // Two entries count as the same only if both the resource Id and the
                        // ResourceType match, so the same Id on a different resource type is still
                        // added.
                        if (item.Resource.Id == item1.Resource.Id && item.Resource.ResourceType == item1.Resource.ResourceType)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (!isExist)
                    {
                        // The entry object itself is added, not a copy, so both bundles then share
                        // it.
                        targatBundel.Entry.Add(item);
                    }
                }

                return targatBundel;
            }

            return targatBundel;
        }
        #endregion
    }
}
