namespace Braroren.Open.Common.CommunicationLayer.ICEHosts.Tools
{
    /// <summary>description of SwitchObject.</summary>
    internal class SwitchObject
    {

        /// <summary>Gets the Object object.</summary>
        public object Object { get; private set; }

        ///<summary>
        ///SwitchObject Constructor
        ///</summary>
        public SwitchObject(object o)
        {
            // A null value never matches any case, so only the default action runs for it.
            Object = o;
        }
    }
}
