/*
 * Describes an Ice-hosted servant that reports its version and identity, exposes its communicator,
 * can be cleaned up, and yields a proxy for a given call context.
 */
namespace Braroren.Open.Common.CommunicationLayer.ICEHosts {
    internal interface IServant {
        string VersionNumber {
            get;
        }
        
        string IdentityString {
            get;
        }
        
        Ice.Communicator Communicator {
            get;
        }

        void Clean();
        
        Ice.ObjectPrx GetProxy(Ice.Current context);
    }
}
