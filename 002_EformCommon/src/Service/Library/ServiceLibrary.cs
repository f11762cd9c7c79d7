/*
 * Client for a WCF IDocService that turns call failures into return values instead of exceptions.
 * Each public method goes through Call, which builds a new ChannelFactory from Binding and Url,
 * invokes one operation on a fresh channel and aborts the factory afterwards, so no connection
 * outlives a call and Url or Binding can change between calls. Methods whose operation returns a
 * JSON string go through Request, which deserializes the reply and, on any failure, builds a JSON
 * error object of the same shape. The remaining methods map failures to false, null or an error
 * message.
 */
namespace ELMETRO.EformEntry.Service.Library
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using ELMETRO.EformEntry.ResponseModel;
    using Newtonsoft.Json;

    /// <summary>
    /// 에이전트의 IDocService(emrmgr) WCF 클라이언트
    /// </summary>
    [ComVisible(false)]
    [Guid("3685D51C-5079-4083-9D31-7B696C4BD541")]
    public class ServiceLibrary
    {
        public string Url { get; set; } = "http://localhost:3333/emrmgr";

        // ChunaServiceLibrary 와 같은 바인딩 (코드에서 생성)
        public WSHttpBinding Binding { get; set; } = new ChunaServiceLibrary().Binding;

        private T Call<T>(Func<IDocService, T> call, Func<Exception, T> onError)
        {
            // The factory is created outside the try, so an invalid Url makes the EndpointAddress
            // constructor throw straight to the caller instead of reaching onError.
            ChannelFactory<IDocService> factory = new ChannelFactory<IDocService>(this.Binding, new EndpointAddress(this.Url));
            try
            {
                return call(factory.CreateChannel());
            }
            catch (Exception ex)
            {
                return onError(ex);
            }
            finally
            {
                // Abort, not Close, tears the factory and its channel down at once; it runs after
                // the result or the onError value has been computed.
                factory.Abort();
            }
        }

        private T Request<T>(Func<IDocService, string> call)
        {
            // Deserialization happens inside the try, so malformed JSON from the service is
            // reported through the error path just like a transport failure.
            return Call(service => JsonConvert.DeserializeObject<T>(call(service)),
                ex => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(new
                {
                    result = false,
                    errorMessage = ex.Message,
                    errorCode = ex is EndpointNotFoundException ? "error.agent.endpoint" : "error.agent.unknown",
                    data = (object)null
                })));
        }

        public bool GetStdVldData(ref DataSet dsData, ref string strErrMsg)
        {
            // Lambdas cannot capture ref parameters, so the values are copied to locals, passed by
            // ref to the service and then copied back. On failure strErrMsg receives the exception
            // message and dsData keeps its input.
            DataSet data = dsData;
            string errMsg = strErrMsg;
            bool result = Call(service => service.GetStdVldData(ref data, ref errMsg), ex => { errMsg = ex.Message; return false; });
            dsData = data;
            strErrMsg = errMsg;
            return result;
        }

        public bool userToken(string ykiho)
        {
            // A failed call returns false, the same value the service itself may return, so
            // callers cannot tell a failure from a false answer.
            return Call(service => service.userToken(ykiho), ex => false);
        }

        public void SaveErrorLog(List<string> lstErrMsg)
        {
            // The true and false values only satisfy Call's generic signature; both the result and
            // any failure are dropped.
            Call(service => { service.SaveErrorLog(lstErrMsg); return true; }, ex => false);
        }

        public void WebViewer(string callpage)
        {
            // Both the service's return value and any failure are discarded.
            Call(service => service.WebViewer(callpage), ex => null);
        }

        public MasterResponse createDoc(string ykiho, string json)
        {
            // Every wrapper from here to the end follows this pattern. The JSON string from the
            // service is read into MasterResponse, DocumentResponse, SimpleResponse or
            // MasterListResponse, and failures come back as that same type with result false.
            return Request<MasterResponse>(service => service.createDoc(ykiho, json));
        }

        public MasterResponse createTmpDoc(string ykiho, string json)
        {
            return Request<MasterResponse>(service => service.createTmpDoc(ykiho, json));
        }

        public MasterResponse updateTmpDoc(string ykiho, string json)
        {
            return Request<MasterResponse>(service => service.updateTmpDoc(ykiho, json));
        }

        public MasterResponse updateTmpDocStat(string ykiho, string docNo)
        {
            return Request<MasterResponse>(service => service.updateTmpDocStat(ykiho, docNo));
        }

        public MasterResponse updateSmitDocCncl(string ykiho, string docNo)
        {
            return Request<MasterResponse>(service => service.updateSmitDocCncl(ykiho, docNo));
        }

        public MasterResponse deleteTmpDoc(string ykiho, string docNo)
        {
            return Request<MasterResponse>(service => service.deleteTmpDoc(ykiho, docNo));
        }

        public MasterResponse updateReqDocStat(string ykiho, string reqDataNo)
        {
            return Request<MasterResponse>(service => service.updateReqDocStat(ykiho, reqDataNo));
        }

        public MasterResponse updateTmpDocReqSdbkNo(string ykiho, string docNo, string reqDataNo)
        {
            return Request<MasterResponse>(service => service.updateTmpDocReqSdbkNo(ykiho, docNo, reqDataNo));
        }

        /// <summary>
        /// Unlike most wrappers, this one takes no ykiho; the three strings are passed to the
        /// service unchanged.
        /// </summary>
        public MasterResponse downRvStdInqFile(string apndGrpDocNo, string apndFileId, string downloadPath)
        {
            return Request<MasterResponse>(service => service.downRvStdInqFile(apndGrpDocNo, apndFileId, downloadPath));
        }

        public MasterResponse getServerType()
        {
            // Takes no arguments; the server type comes back inside the MasterResponse or, on
            // failure, inside the constructed error response.
            return Request<MasterResponse>(service => service.getServerType());
        }

        public MasterResponse selectLink(string ykiho, string json)
        {
            return Request<MasterResponse>(service => service.selectLink(ykiho, json));
        }

        public MasterResponse selectDocLink(string ykiho, string json)
        {
            return Request<MasterResponse>(service => service.selectDocLink(ykiho, json));
        }

        public DocumentResponse selectDoc(string ykiho, string docNo)
        {
            return Request<DocumentResponse>(service => service.selectDoc(ykiho, docNo));
        }

        public SimpleResponse downloadFile(string ykiho, string apndDataNo, string fileNo, string downloadPath)
        {
            // The download path is only forwarded as a string; nothing in this method touches the
            // file system.
            return Request<SimpleResponse>(service => service.downloadFile(ykiho, apndDataNo, fileNo, downloadPath));
        }

        /// <summary>
        /// Paging arguments are ints here and in selectRSDocList but strings in the other list
        /// methods; each one is forwarded to the service as it is, without checks.
        /// </summary>
        public MasterListResponse selectDocList(string ykiho, string rcvYr, string patNm, string patAge, string smitYn, string delYn, string suplDataFomCd,
            string connYn, string rcvNo, string spSnoFrom, string spSnoTo, string hospRno, string smitDtFrom, string smitDtTo, int currentPage, int recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectDocList(ykiho, rcvYr, patNm, patAge, smitYn, delYn, suplDataFomCd,
                connYn, rcvNo, spSnoFrom, spSnoTo, hospRno, smitDtFrom, smitDtTo, currentPage, recordCountPerPage));
        }

        /// <summary>
        /// Here ykiho comes third, after reqGb and insupTpCd. All twelve arguments are forwarded by
        /// position, so they must follow the operation's parameter order, because same-typed
        /// strings swapped by mistake still compile.
        /// </summary>
        public MasterListResponse selectRevReqDocList(string reqGb, string insupTpCd, string ykiho, string rcvNo, string rcvYr, string ipatOpatTpCd, string spSnoFrom, string spSnoTo, string reRvRcvId, string reRvMgmtId, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectRevReqDocList(reqGb, insupTpCd, ykiho, rcvNo, rcvYr, ipatOpatTpCd, spSnoFrom, spSnoTo, reRvRcvId, reRvMgmtId, currentPage, recordCountPerPage));
        }

        public MasterListResponse selectAsmReqDocList(string reqGb, string ykiho, string asmCzitmCd, string asmTgtYr, string exttOno, string patNm, string patBth, string quesID, string invtSno, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectAsmReqDocList(reqGb, ykiho, asmCzitmCd, asmTgtYr, exttOno, patNm, patBth, quesID, invtSno, currentPage, recordCountPerPage));
        }

        public MasterListResponse selectDmtReqDocList(string reqGb, string ykiho, string patNm, string patJno, string patBth, string hospRno, string diagTpCd, string diagFrDd, string diagEndDd, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectDmtReqDocList(reqGb, ykiho, patNm, patJno, patBth, hospRno, diagTpCd, diagFrDd, diagEndDd, currentPage, recordCountPerPage));
        }

        public MasterListResponse selectDrgReqDocList(string reqGb, string ykiho, string ddType, string ddTypeFrom, string ddTypeTo, string rcvNo, string drgReqDataTpCd, string prsStat, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectDrgReqDocList(reqGb, ykiho, ddType, ddTypeFrom, ddTypeTo, rcvNo, drgReqDataTpCd, prsStat, currentPage, recordCountPerPage));
        }

        public MasterListResponse selectNdrgAsmReqList(string ykiho, string asmYm, string rcvNo, string dmdNo, string spSno, string insupTpCd, string patNm, string hospRno, string smitYn, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectNdrgAsmReqList(ykiho, asmYm, rcvNo, dmdNo, spSno, insupTpCd, patNm, hospRno, smitYn, currentPage, recordCountPerPage));
        }

        public MasterListResponse selectNdrgMntrReqList(string ykiho, string trmTpCd, string ymFrom, string ymTo, string drgReqDataTpCd, string rcvNo, string smitYn, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectNdrgMntrReqList(ykiho, trmTpCd, ymFrom, ymTo, drgReqDataTpCd, rcvNo, smitYn, currentPage, recordCountPerPage));
        }

        /// <summary>
        /// Here reqDataNo comes before ykiho, unlike the wrappers that take ykiho first; the order
        /// must match the service operation.
        /// </summary>
        public MasterListResponse efomNtfcList(string reqDataNo, string ykiho, string ntfcTySym)
        {
            return Request<MasterListResponse>(service => service.efomNtfcList(reqDataNo, ykiho, ntfcTySym));
        }

        public MasterListResponse selectRvStdInqList(string openStDt, string openEdDt, string subject, string gubun1, string gubun2, string sysTpCd, string currentPage, string recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectRvStdInqList(openStDt, openEdDt, subject, gubun1, gubun2, sysTpCd, currentPage, recordCountPerPage));
        }

        public MasterListResponse selectRvStdInqDetail(string openDt, string seqNo, string matrSeqNo)
        {
            return Request<MasterListResponse>(service => service.selectRvStdInqDetail(openDt, seqNo, matrSeqNo));
        }

        public MasterListResponse selectRvStdInqFileList(string apndGrpDocNo)
        {
            return Request<MasterListResponse>(service => service.selectRvStdInqFileList(apndGrpDocNo));
        }

        public MasterListResponse selectRSDocList(string ykiho, string sndRcvTp, string inqYkiho, string inqYadmNm, string reqSdbkTp, string reqDataNo, string reqSdbkStat,
            string patNm, string patBirth, string patSex, string smitYn, string delYn, string suplDataFomCd, string creDtFrom, string creDtTo, int currentPage, int recordCountPerPage)
        {
            return Request<MasterListResponse>(service => service.selectRSDocList(ykiho, sndRcvTp, inqYkiho, inqYadmNm, reqSdbkTp, reqDataNo, reqSdbkStat,
                patNm, patBirth, patSex, smitYn, delYn, suplDataFomCd, creDtFrom, creDtTo, currentPage, recordCountPerPage));
        }

        /// <summary>
        /// Sends only biztxt to the service, without a ykiho.
        /// </summary>
        public MasterListResponse selectLinkList(string biztxt)
        {
            return Request<MasterListResponse>(service => service.selectLinkList(biztxt));
        }
    }
}
