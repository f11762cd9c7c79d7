/*
 * Envelope for the central server's JSON replies, with keys result, errorCode, errorMessage and
 * data. Data is a list even when one item is expected, so callers read Data[0].
 */
using Elmetro.Di.Api.Enum;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Elmetro.Di.Api.Model.Common
{
    /// <summary>
    /// 중앙 서버 REST 응답 {result, errorCode, errorMessage, data[]}
    /// </summary>
    public class Response<T>
    {
        /// <summary>Result 비교용 (ResponseResults.fail)</summary>
        public static class ResponseResults
        {
            /// <summary>
            /// Because it is a const, it can appear in switch labels and other constant contexts.
            /// </summary>
            public const HResultEnum fail = HResultEnum.FAILURE;
        }

        [JsonProperty(PropertyName = "result")]
        public HResultEnum Result { get; set; }

        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty(PropertyName = "errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<T> Data { get; set; }
    }
}
