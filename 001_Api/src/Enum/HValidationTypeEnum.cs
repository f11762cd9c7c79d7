using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 검증 종류 
    /// </summary>
    public enum HValidationTypeEnum
    {
        /// <summary>
        /// None is the default at ordinal 0. No member carries a string code, so only the name or
        /// the ordinal identifies a check kind.
        /// </summary>
        None,
        
        /// <summary>
        /// NULL CHECK
        /// </summary>
        Null,

        /// <summary>
        /// TYPE CHECK
        /// </summary>
        Type,

        /// <summary>
        /// LENGTH CHECK
        /// </summary>
        Length,

        /// <summary>
        /// VALUE CHECK
        /// </summary>
        Value,

        /// <summary>
        /// SIZE CHECK
        /// </summary>
        Size

    }
}
