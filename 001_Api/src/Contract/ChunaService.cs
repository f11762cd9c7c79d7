using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

using Elmetro.Di.Api.Constant;

using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;

// Token 관련

namespace Elmetro.Di.Api.Contract
{
    /// <summary>
    /// Every operation returns JSON text as a string, and the implementation turns failures into
    /// serialized error objects instead of faults. Dates, codes and paging values all travel as
    /// text. The Guid fixes the interface identity for COM callers, so changing it breaks existing
    /// registrations.
    /// </summary>
    [ServiceContract(Namespace = "http://service.example/rtsmgr")]
    [Guid("9EBC1141-7232-46C4-A791-3A83BE0D1C92")]
    public interface IChunaService
    {
        /* createChunaData - 예약/회송 내역 데이터 등록 */
        [OperationContract]
        string createChunaData(string ykiho, string json);

        /* selectChunaData - 예약/회송 내역 데이터 조회 */
        [OperationContract]
        string selectChunaData(string ykiho, string diagDd, string patHpin);

        /* selectPatChunaCnt - 환자별 회송 등록 내역 수 조회 */
        [OperationContract]
        string selectPatChunaCnt(string patJno, string ykiho, string diagYr, string insupTpCd, string acdtRcvNo);

        /* selectYadmChunaList - 병원이급여 예약/회송 내역 리스트 조회 */
        [OperationContract]
        string selectYadmChunaList(string ykiho, string patJno, string patNm, string diagYr,
            string patBth, string searchGubun, string insupTpCd, string acdtRcvNo,
            string diagDdFrom, string diagDdTo, string currentPage, string recordCountPerPage);

        /* updateChunaData - 예약/회송 내역 데이터 수정 */
        [OperationContract]
        string updateChunaData(string ykiho, string json);

        /* deleteChunaData - 예약/회송 내역 데이터 삭제 */
        [OperationContract]
        string deleteChunaData(string ykiho, string patJno, string diagDd, string insupTpCd, string acdtRcvNo);

        /* SaveErrorLog - 에러 로그 저장 */
        [OperationContract]
        void SaveErrorLog(List<string> lstErrMsg);
    }
}
