using System;
using System.Collections.Generic;
using Braroren.Framework.Messaging;
using log4net;


namespace Braroren.Open.Server.Engine.EngineMessage.JournalEngine
{    
    /// <summary>
    /// This message conveys a response destinated to the EngineInfraAgent in rspTo the GetEventListActionMessage
    /// </summary>
    public class GetEventListResponseMessage : AGatewayMessageBase, IJournalMessage
    {
        #region Log4Net
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.EngineMessage");
        #endregion Log4Net

        #region constructor
        /// <summary>
        /// Constructor for message of type 'GetEventListResponseMessage'.
        /// </summary>
        /// <param name="correlationId">Corresponding identifier</param>
        /// <param name="respObjects">Response objects copied into the message parameters</param>
        public GetEventListResponseMessage(Guid correlationId, Dictionary<string, Object> respObjects)
        {
            base.CorrelationId = correlationId;
            
            m_parameters = new Dictionary<string, object>(respObjects);
        }
        #endregion  constructor
    
    
    }
}
