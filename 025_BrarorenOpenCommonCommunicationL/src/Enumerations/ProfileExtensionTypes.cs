using System;
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the treatment to do with the profile extensions.
    /// </summary>
    [Flags]
    public enum ProfileExtensionTypes
    {
        /// <summary>
        /// No profile extension impacted.
        /// </summary>
        None = 0,

        /// <summary>
        /// the client PC.
        /// </summary>
        ClientPC = 1,

        /// <summary>
        /// The Domotouch8.
        /// </summary>
        Domotouch8 = 2,

        /// <summary>
        /// The two previous profile extension type.
        /// </summary>
        All = 3,

        /// <summary>
        /// A specific type, forward to ETS.
        /// </summary>
        Common = 4,
        Domotouch = Domotouch8
    }
}
