/*
 * Declares two parameterless, void-returning delegate types that pass no data.
 */
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Contract.Impl
{
    public delegate void GetTokenFromMainDelegate();
    public delegate void SetTokenToMainDelegate();

}
