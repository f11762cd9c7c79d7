// STAND-IN for the central server: placeholder until step 4 writes it.
namespace CentralServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
        }
    }
}
