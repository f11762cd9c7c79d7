/*
 * A contract for types that check their own state through one parameterless Validate call.
 */
namespace Elmetro.Ef.Agent.Update.Util.Interface
{
    public interface IValidation
    {
        void Validate();
    }
}
