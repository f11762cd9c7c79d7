using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 토큰 발급 유형
    /// </summary>
    public enum HGrantTypeEnum
    {
        /// <summary>
        /// 최초 발행시 사용 
        /// </summary>
        [EnumStringValue("password")]
        Password, 

        /// <summary>
        /// Access Token 이 만료된 후 사용
        /// </summary>
        [EnumStringValue("refresh_token")]
        RefreshToken      
    }

}
