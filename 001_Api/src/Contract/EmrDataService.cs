/*
 * Declares the WCF service contract IDocService, which clients call to list, create, update,
 * cancel and delete documents, download attachments, and query request lists for several review
 * areas grouped in regions. Parameters are plain strings, with int paging in two list queries, and
 * many operations take ykiho. Most operations return a string; GetStdVldData and userToken return
 * Boolean, while SaveErrorLog and WebViewer return nothing. The interface holds no state, so any
 * order of calls is set by the implementing service, not here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using Elmetro.Di.Api.Constant;
using Hl7.Fhir.Model;
using Hl7.Fhir.Rest;
using Hl7.Fhir.Serialization;

// Token 관련

namespace Elmetro.Di.Api.Contract
{
	/// <summary>
	/// The Namespace value becomes the XML namespace of this contract's messages, so clients built
	/// against it stop matching if it changes; the Guid likewise fixes the COM interface identity.
	/// </summary>
	[ServiceContract(Namespace = "http://ef.elmetro.or.kr/emrmgr")]
	[Guid("3F569CBE-9700-45E1-B6C7-E10093E21AD3")]
	public interface IDocService
	{
		#region 문서 조회

		#region 문서조회
		/// <summary>
		/// Unlike the other list queries here, which pass paging as strings, this one and
		/// selectRSDocList take currentPage and recordCountPerPage as int. By default WCF also uses
		/// parameter names as message element names, so renaming a parameter changes the wire
		/// format even though C# callers still compile.
		/// </summary>
		[OperationContract]
		string selectDocList(
			string ykiho, string rcvYr, string patNm,
			string patAge, string smitYn, string delYn,
			string suplDataFomCd, string connYn, string rcvNo,
			string spSnoFrom, string spSnoTo, string hospRno,
			string smitDtFrom, string smitDtTo, int currentPage,
			int recordCountPerPage);

		[OperationContract]
		string createDoc(
			string ykiho, string json);

		[OperationContract]
		string createTmpDoc(
			string ykiho, string json);

		[OperationContract]
		string selectDoc(
			string ykiho, string docNo);

		[OperationContract]
		string updateTmpDoc(
			string ykiho, string json);

		[OperationContract]
		string updateTmpDocStat(
			string ykiho, string docNo);

		[OperationContract]
		string updateSmitDocCncl(
			string ykiho, string docNo);

		[OperationContract]
		string deleteTmpDoc(
			string ykiho, string docNo);

		[OperationContract]
		string downloadFile(
			string ykiho, string apndDataNo, string fileNo, string downloadPath);

		/// <summary>
		/// The ref parameters travel both ways: the caller's DataSet and message go out in the
		/// request, and the service's values come back in the reply alongside the Boolean result.
		/// </summary>
		[OperationContract]
		Boolean GetStdVldData(ref System.Data.DataSet dsData, ref string strErrMsg);

		[OperationContract]
		void SaveErrorLog(List<string> lstErrMsg);
		#endregion

		#region 의뢰회송서
		/// <summary>
		/// In this query and the next three request-list queries, reqGb comes first, ahead of
		/// ykiho.
		/// </summary>
		[OperationContract]
		string selectRevReqDocList(
			string reqGb,
			string insupTpCd, string ykiho, string rcvNo,
			string rcvYr, string ipatOpatTpCd, string spSnoFrom,
			string spSnoTo, string reRvRcvId, string reRvMgmtId,
			string currentPage, string recordCountPerPage);
		#endregion

		#region 평가판단
		[OperationContract]
		string selectAsmReqDocList(
			string reqGb,
			string ykiho, string asmCzitmCd, string asmTgtYr, string exttOno,
			string patNm, string patBth, string quesID, string invtSno,
			string currentPage, string recordCountPerPage);
		#endregion

		#region 약제급여기준
		[OperationContract]
		string selectDmtReqDocList(
			string reqGb,
			string ykiho, string patNm, string patJno,
			string patBth, string hospRno, string diagTpCd,
			string diagFrDd, string diagEndDd,
			string currentPage, string recordCountPerPage);
		#endregion

		#region 약제급여기준(DRG)
		[OperationContract]
		string selectDrgReqDocList(
			string reqGb,
			string ykiho, string ddType, string ddTypeFrom, string ddTypeTo,
			string rcvNo, string drgReqDataTpCd, string prsStat,
			string currentPage, string recordCountPerPage);
		#endregion

		#region 약제급여적정성평가심사
		[OperationContract]
		string selectNdrgAsmReqList(
			string ykiho, string asmYm, string rcvNo, string dmdNo,
			string spSno, string insupTpCd, string patNm,
			string hospRno, string smitYn,
			string currentPage, string recordCountPerPage);
		#endregion

		#region 약제급여적정성평가모니터링
		[OperationContract]
		string selectNdrgMntrReqList(
			string ykiho, string trmTpCd, string ymFrom,
			string ymTo, string drgReqDataTpCd, string rcvNo,
			string smitYn, string currentPage, string recordCountPerPage);

		/// <summary>
		/// The status update is keyed by reqDataNo, not by the docNo the temporary-document
		/// operations use.
		/// </summary>
		[OperationContract]
		string updateReqDocStat(
			string ykiho, string reqDataNo);
		#endregion

		#region 효력통보서/효력통보 회신서
		/// <summary>
		/// ykiho is the second argument here, after reqDataNo.
		/// </summary>
		[OperationContract]
		string efomNtfcList(
			string reqDataNo, string ykiho, string ntfcTySym);
		#endregion

		#region 자료율 조회
		[OperationContract]
		string selectRSDocList(
			string ykiho, string sndRcvTp, string inqYkiho,
			string inqYadmNm, string reqSdbkTp, string reqDataNo,
			string reqSdbkStat, string patNm, string patBirth,
			string patSex, string smitYn, string delYn,
			string suplDataFomCd, string creDtFrom, string creDtTo,
			int currentPage, int recordCountPerPage);

		/// <summary>
		/// Takes both a docNo and a reqDataNo, joining a temporary document to a request number.
		/// </summary>
		[OperationContract]
		string updateTmpDocReqSdbkNo(
			string ykiho, string docNo, string reqDataNo);
		#endregion

		#region 공통
		[OperationContract]
		string getServerType();

		/// <summary>
		/// Takes only ykiho and reports the outcome as a Boolean rather than a string.
		/// </summary>
		[OperationContract]
		Boolean userToken(string ykiho);

		[OperationContract]
		void WebViewer(string callpage);
		#endregion

		#region 검증 요청서(검증 프로그램  연계)
		/// <summary>
		/// None of these four queries takes ykiho; selectRvStdInqFileList and downRvStdInqFile
		/// share apndGrpDocNo as their key.
		/// </summary>
		[OperationContract]
		string selectRvStdInqList(string openStDt, string openEdDt, string subject,
			string gubun1, string gubun2, string sysTpCd, string currentPage, string recordCountPerPage);

		[OperationContract]
		string selectRvStdInqDetail(string openDt, string seqNo, string matrSeqNo);

		[OperationContract]
		string selectRvStdInqFileList(string apndGrpDocNo);

		[OperationContract]
		string downRvStdInqFile(string apndGrpDocNo, string apndFileId, string downloadPath);
		#endregion

		#region 고용보험 환자
		[OperationContract]
		string selectLink(string ykiho, string json);

		[OperationContract]
		string selectDocLink(string ykiho, string json);

		/// <summary>
		/// Takes only biztxt, with neither the ykiho nor the json the two calls above use.
		/// </summary>
		[OperationContract]
		string selectLinkList(string biztxt);
		#endregion

		#endregion
	}
}
