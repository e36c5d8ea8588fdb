namespace Braroren.Framework.Messaging
{
    using System.Xml.XPath;

    /// <summary>
    /// Abstract class for error messages
    /// </summary>
    public abstract class AErrorMessage : AGatewayMessageBase
    {
        /// <summary>
        /// AErrorMessage constructor
        /// </summary>
        protected AErrorMessage() : base()
        {

        }
    }
}
