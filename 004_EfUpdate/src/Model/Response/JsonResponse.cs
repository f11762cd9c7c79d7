/*
 * Holds response shapes for server replies. JsonResponse carries a result flag, an error code and
 * message, and an array of MasterDataJson rows, and it gives index-checked access to those rows
 * for COM callers. MasterDataJson maps upper-case JSON keys to its string properties through
 * JsonProperty, so Json.NET reads and writes rows in the server's naming. HResp is a separate
 * result holder whose members are all marked for DataContract serialization, including an array of
 * ValidationResult entries.
 */
using System;
using System.Runtime.InteropServices;
using Elmetro.Ef.Agent.Update.Model.Validation;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Elmetro.Ef.Agent.Update.Extension;
namespace Elmetro.Ef.Agent.Update.Model.Response
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class JsonResponse
    {
        private bool success;
        public bool Result
        {
            get { return success; }
            set { success = value;}
        }
        private string errCd;
        public string ErrorCode
        {
            get { return errCd; }
            set { errCd = value;}
        }
        private string errMsg;
        public string ErrorMessage
        {
            get { return errMsg; }
            set { errMsg = value;}
        }
        private MasterDataJson[] data = null;
        public MasterDataJson[] Data
        {
            get { return data; }
            set { data = value;}
        }
        /// <summary>
        /// Treats a null Data as empty and returns 0 instead of throwing. GetData relies on this
        /// for its bounds check.
        /// </summary>
        public int LenOfData()
        {
            if (data != null)
                return data.Length;
            else
                return 0;
        }
        /// <summary>
        /// Example: with 3 rows, indexes 0 to 2 return a row, while -1 or 3 throws
        /// InvalidOperationException. When Data is null, LenOfData is 0, so every index throws.
        /// </summary>
        public MasterDataJson GetData(int index)
        {
            if(index<0 || index >= LenOfData())
                throw new InvalidOperationException("인덱스가 배열의 범위를 벗어났습니다.");
             return data[index];
         }
        /// <summary>
        /// Serializes the public properties Result, ErrorCode, ErrorMessage and Data as indented
        /// JSON. Rows inside Data use their JsonProperty names, such as SW_BIZ_TP_CD. LenOfData and
        /// GetData are methods, so they are not written.
        /// </summary>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
    /// <summary>
    /// Every property carries DataMember, so all seven take part when the class is serialized as a
    /// data contract.
    /// </summary>
    [GuidAttribute("7E4A8B21-6308-4BF5-891A-1C50ADD3557A")]
    [DataContractAttribute]
    public class HResp : IDisposable
    {
        private bool success;
        [DataMemberAttribute]
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        private string stringValue;
        [DataMemberAttribute]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        private int intValue;
        [DataMemberAttribute]
        public int IntValue
        {
            get { return intValue; }
            set { intValue = value; }
        }

        private bool boolValue;
        [DataMemberAttribute]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        private string errorMessage;
        [DataMemberAttribute]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        private ValidationResult[] validationResults;
        [DataMemberAttribute]
        public ValidationResult[] ValidationResults
        {
            get { return validationResults; }
            set { validationResults = value; }
        }

        private string errorCode;
        [DataMemberAttribute]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public void Dispose()
        {

        }
    }
    
    /// <summary>
    /// When Json.NET reads a row, a key missing from the JSON leaves that property at its
    /// empty-string default rather than null. A key present with a null value does set it to null.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]



    public class MasterDataJson
    {
        private string _sw_biz_tp_cd = "";
        /// <summary>
        /// SW업무구분코드
        /// </summary>
        [JsonProperty("SW_BIZ_TP_CD")]
        public string sw_Biz_tp_cd
        {
            get { return _sw_biz_tp_cd; }
            set { _sw_biz_tp_cd = value; }
        }
        private string _compo_ver = "";
        /// <summary>
        /// 컴포넌트버전값
        /// </summary>
        [JsonProperty("COMPO_VER")]
        public string Compo_Ver
        {
            get { return _compo_ver; }
            set { _compo_ver = value; }
        }

        private string _apnd_file_nm = "";
        /// <summary>
        /// 첨부파일명
        /// </summary>
        [JsonProperty("APND_FILE_NM")]
        public string apnd_file_nm
        {
            get { return _apnd_file_nm; }
            set { _apnd_file_nm = value; }
        }

        private string _rmk_dtl_txt = "";
        /// <summary>
        /// 비고상세내용
        /// </summary>
        [JsonProperty("RMK_DTL_TXT")]
        public string rmk_dtl_txt
        {
            get { return _rmk_dtl_txt; }
            set { _rmk_dtl_txt = value; }
        }

        private string _apnd_file_sz = "";
        /// <summary>
        /// 첨부파일크기
        /// </summary>
        [JsonProperty("APND_FILE_SZ")]
        public string apnd_file_sz
        {
            get { return _apnd_file_sz; }
            set { _apnd_file_sz = value; }
        }
    }
}
