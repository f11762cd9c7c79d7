/*
 * Declares a single void, parameterless Validate method for types to implement.
 */
namespace Elmetro.Di.Api.Util.Interface
{
    public interface IValidation
    {
        void Validate();
    }
}
