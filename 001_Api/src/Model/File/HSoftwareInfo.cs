using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.File
{
    /// <summary>
    /// 에이전트 소프트웨어 버전 정보
    /// </summary>
    [DataContract]
    public class HSoftwareInfo
    {
        /// <summary>컴포넌트 버전</summary>
        [DataMember]
        public string CompoVer { get; set; }

        /// <summary>소프트웨어 버전</summary>
        [DataMember]
        public string SwVer { get; set; }

        /// <summary>설치 파일 이름</summary>
        [DataMember]
        public string ApndFileNm { get; set; }
    }

    /// <summary>
    /// 공지 정보 (efomNtfcList)
    /// </summary>
    [DataContract]
    public class HNoticeInfo
    {
        /// <summary>생성 일시</summary>
        [DataMember]
        public string crd_dt { get; set; }
    }
}
