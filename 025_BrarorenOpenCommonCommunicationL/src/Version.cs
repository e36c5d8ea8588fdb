/*
 * Library version held as a const, which is copied into callers when they compile.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients
{
    public static class Version
    {
        public const string NUMBER = "3.0.0.3";
    }
}
