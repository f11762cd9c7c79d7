/*
 * Marks whether a model is created, modified, deleted or none.
 */
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// HModelType 체크 
    /// </summary>
    public enum HModelType
    {
        Create,

        Modify,

        Delete,

        None,

        /// <summary>
        /// Post is an alias that equals Create, so both have value 0.
        /// </summary>
        Post = Create
    }
}
