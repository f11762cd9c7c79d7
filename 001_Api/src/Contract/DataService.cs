/*
 * Declares the WCF contract IDynamicService with four operations: requestData takes ykiho and a
 * JSON string, requestSimpleData only a JSON string, GetStdVldData returns a Boolean and hands
 * back a DataSet and error text through ref parameters, and SaveErrorLog takes messages.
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
	[ServiceContract(Namespace = "http://ef.elmetro.or.kr/dymgr")]
	[Guid("BF61F6C7-8252-4B1F-8CFE-DA08A4F3F0CD")]
	public interface IDynamicService
	{
		#region 진료내역조회
		[OperationContract]
		string requestData(string ykiho, string json);
		#endregion

		#region 표준점검
		[OperationContract]
		string requestSimpleData(string json);

		[OperationContract]
		Boolean GetStdVldData(ref System.Data.DataSet dsData, ref string strErrMsg);

		[OperationContract]
		void SaveErrorLog(List<string> lstErrMsg);
		#endregion
	}
}
