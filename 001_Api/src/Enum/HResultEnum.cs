/*
 * FAILURE is 0, so an unset result reads as failure; FAIL aliases it.
 */
namespace Elmetro.Di.Api.Enum
{
    public enum HResultEnum
    {
        FAILURE,
        SUCCESS,
        FAIL = FAILURE
    }
}
