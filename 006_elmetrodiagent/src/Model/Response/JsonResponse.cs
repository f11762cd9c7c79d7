/*
 * Defines the shape Newtonsoft.Json maps a document-server reply onto: a success flag, an error
 * code and message, and an array of items. Each item has fields for both software-version rows and
 * notification rows. The fields are bound by the upper-case JSON names in JsonProperty, not by the
 * C# property names, so a reply of either kind fills only the fields it carries.
 */
using Newtonsoft.Json;

namespace Elmetro.Di.Agent.Model.Response
{
    /// <summary>
    /// 문서서버 REST 응답 {Result, ErrorCode, ErrorMessage, Data:[...]} (004 FenraNix JsonResponse 와 같은 구성)
    /// </summary>
    public class JsonResponse
    {
        public bool Result { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Fields an item leaves out keep their initializers: the version fields default to the
        /// empty string and the notification fields to null.
        /// </summary>
        public MasterDataJson[] Data { get; set; }

        /// <summary>
        /// Returns 0 when the reply has no Data or a null Data, so callers can loop over the count
        /// without a null check.
        /// </summary>
        public int LenOfData()
        {
            return Data != null ? Data.Length : 0;
        }
    }

    /// <summary>
    /// 응답 항목: SW 버전 정보(selectSwVersion) 또는 알림(efomNtfcList)
    /// </summary>
    public class MasterDataJson
    {
        /// <summary>SW업무구분코드</summary>
        [JsonProperty("SW_BIZ_TP_CD")]
        public string sw_Biz_tp_cd { get; set; } = "";

        /// <summary>컴포넌트버전값</summary>
        [JsonProperty("COMPO_VER")]
        public string Compo_Ver { get; set; } = "";

        /// <summary>첨부파일명</summary>
        [JsonProperty("APND_FILE_NM")]
        public string apnd_file_nm { get; set; } = "";

        /// <summary>비고상세내용</summary>
        [JsonProperty("RMK_DTL_TXT")]
        public string rmk_dtl_txt { get; set; } = "";

        /// <summary>첨부파일크기</summary>
        [JsonProperty("APND_FILE_SZ")]
        public string apnd_file_sz { get; set; } = "";

        /// <summary>요청자료번호</summary>
        [JsonProperty("REQ_DATA_NO")]
        public string req_data_no { get; set; }

        /// <summary>서식참조업무구분코드</summary>
        [JsonProperty("FOM_REF_BIZ_TP_CD")]
        public string fom_ref_biz_tp_cd { get; set; }

        /// <summary>보험자구분코드</summary>
        [JsonProperty("INSUP_TP_CD")]
        public string insup_tp_cd { get; set; }

        /// <summary>건수</summary>
        [JsonProperty("COUNT")]
        public string count { get; set; }

        /// <summary>알림유형기호</summary>
        [JsonProperty("NTFC_TY_SYM")]
        public string ntfc_ty_sym { get; set; }

        /// <summary>필수파라미터상세내용(제목)</summary>
        [JsonProperty("ESS_PARA_DTL_TXT")]
        public string ess_para_dtl_txt { get; set; }

        /// <summary>표시파라미터상세내용(내용)</summary>
        [JsonProperty("SHW_PARA_DTL_TXT")]
        public string shw_para_dtl_txt { get; set; }
    }
}
