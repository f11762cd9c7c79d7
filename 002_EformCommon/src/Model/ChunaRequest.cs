/*
 * COM-visible subclass of Request that adds no members of its own.
 */
namespace ELMETRO.EformEntry.Model
{
    using System.Runtime.InteropServices;

    [Guid("1B116065-261C-42D7-8A79-1626EC29C5C8"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class ChunaRequest : Request
    {
    }
}
