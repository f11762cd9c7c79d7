#pragma warning disable 1591

namespace Elmetro.Ef.Eform {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.example/rtsmgr", ConfigurationName="IChunaService")]
    [System.Runtime.InteropServices.GuidAttribute("1BD02A1D-343E-4CB7-9021-F9300546635A")]
    public interface IChunaService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/rtsmgr/IChunaService/createChunaData", ReplyAction="http://service.example/rtsmgr/IChunaService/createChunaDataResponse")]
        string createChunaData(string ykiho, string json);

        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/rtsmgr/IChunaService/deleteChunaData", ReplyAction="http://service.example/rtsmgr/IChunaService/deleteChunaDataResponse")]
        string deleteChunaData(string ykiho, string patJno, string diagDd, string insupTpCd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/rtsmgr/IChunaService/selectPatChunaCnt", ReplyAction="http://service.example/rtsmgr/IChunaService/selectPatChunaCntResponse")]
        string selectPatChunaCnt(string patJno, string ykiho, string diagYr, string insupTpCd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/rtsmgr/IChunaService/selectYadmChunaList", ReplyAction="http://service.example/rtsmgr/IChunaService/selectYadmChunaListResponse")]
        string selectYadmChunaList(string ykiho, string patJno, string patNm, string diagYr, string patBth, string searchGubun, string insupTpCd, string diagDdFrom, string diagDdTo, string currentPage, string recordCountPerPage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/rtsmgr/IChunaService/selectChunaData", ReplyAction="http://service.example/rtsmgr/IChunaService/selectChunaDataResponse")]
        string selectChunaData(string ykiho, string diagDd, string patHpin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/rtsmgr/IChunaService/updateChunaData", ReplyAction="http://service.example/rtsmgr/IChunaService/updateChunaDataResponse")]
        string updateChunaData(string ykiho, string json);

        [System.ServiceModel.OperationContractAttribute()]
        void SaveErrorLog(System.Collections.Generic.List<string> lstErrMsg);
    }
}

#pragma warning restore 1591
