using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// Log Write Type  
    /// </summary>
    public enum HErrorType
    {
        /// <summary>
        /// Members are in alphabetical order, not severity order, so ordinals do not rank severity.
        /// </summary>
        Debug,
        Error,
        Fatal,
        Info,
        Warn
    }
}
