namespace Braroren.Open.Common.CommunicationLayer.ICEHosts {
    using System;

    /// <summary>description of UnknownTypeException.</summary>
    internal class UnknownTypeException : ApplicationException {
        ///<summary>
        ///UnknownTypeException Constructor
        ///</summary>
        public UnknownTypeException() {
        }
        
        ///<summary>
        ///UnknownTypeException Constructor
        ///</summary>
        public UnknownTypeException(string message) : 
                base(message) {
        }
        
        ///<summary>
        ///UnknownTypeException Constructor
        ///</summary>
        public UnknownTypeException(string message, Exception innerException) : 
                base(message, innerException) {
        }
    }
}
