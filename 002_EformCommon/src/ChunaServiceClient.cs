using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Elmetro.Ef.Eform;

[ComVisible(false)]
[Guid("72146840-D495-4FE2-B5A3-C0A5541934AC")]
[DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class ChunaServiceClient : ClientBase<IChunaService>, IChunaService
{
	public ChunaServiceClient()
	{
	}

	public ChunaServiceClient(string endpointConfigurationName) :
			base(endpointConfigurationName)
	{
	}

	public ChunaServiceClient(string endpointConfigurationName, string remoteAddress) :
			base(endpointConfigurationName, remoteAddress)
	{
	}

	public ChunaServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
			base(endpointConfigurationName, remoteAddress)
	{
	}

	public ChunaServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
			base(binding, remoteAddress)
	{
	}

	public string createChunaData(string ykiho, string json)
	{
		return base.Channel.createChunaData(ykiho, json);
	}

	public string deleteChunaData(string ykiho, string patJno, string diagDd, string insupTpCd)
	{
		return base.Channel.deleteChunaData(ykiho, patJno, diagDd, insupTpCd);
	}

	public string selectPatChunaCnt(string patJno, string ykiho, string diagYr, string insupTpCd)
	{
		return base.Channel.selectPatChunaCnt(patJno, ykiho, diagYr, insupTpCd);
	}

	public string selectYadmChunaList(string ykiho, string patJno, string patNm, string diagYr, string patBth, string searchGubun, string insupTpCd, string diagDdFrom, string diagDdTo, string currentPage, string recordCountPerPage)
	{
		return base.Channel.selectYadmChunaList(ykiho, patJno, patNm, diagYr, patBth, searchGubun, insupTpCd, diagDdFrom, diagDdTo, currentPage, recordCountPerPage);
	}

	public string selectChunaData(string ykiho, string diagDd, string patHpin)
	{
		return base.Channel.selectChunaData(ykiho, diagDd, patHpin);
	}

	public string updateChunaData(string ykiho, string json)
	{
		return base.Channel.updateChunaData(ykiho, json);
	}

	public void SaveErrorLog(List<string> lstErrMsg)
	{
		base.Channel.SaveErrorLog(lstErrMsg);
	}
}
