/*
 * Describes one referral attachment to upload; FileUpDownloader.Upload turns it into multipart
 * form fields.
 */
using Elmetro.Di.Api.Enum;
using Newtonsoft.Json;

namespace Elmetro.Di.Api.Model.File
{
    /// <summary>
    /// 의뢰/회송 첨부파일 업로드 정보 ({Server.File}/upload)
    /// </summary>
    public class HFileInfo
    {
        /// <summary>
        /// ReferralType and FileType are excluded from JSON. The uploader sends their
        /// EnumStringValue codes as the referralType and fileType fields instead.
        /// </summary>
        [JsonIgnore]
        public HReqSdbkTpEnum ReferralType { get; set; }

        [JsonProperty(PropertyName = "fileName")]
        public string FileName { get; set; }

        [JsonProperty(PropertyName = "reqSdbkNo")]
        public string RequestSendBackNumber { get; set; }

        [JsonIgnore]
        public HFileTpEnum FileType { get; set; }

        [JsonProperty(PropertyName = "filePath")]
        public string FilePath { get; set; }

        [JsonProperty(PropertyName = "size")]
        public string Size { get; set; }

        [JsonProperty(PropertyName = "ykiho")]
        public string OrganizationNumber { get; set; }
    }
}
