/*
 * Gateway message carrying the location of a data model value to read; a null or empty location is
 * not stored, so DataModelLocation then returns null.
 */
using System;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceMessage
{
    public class ReadDataModelMessage : AGatewayMessageBase
    {
        private String m_DataModelLocation;

        public String DataModelLocation
        {
            get { return m_DataModelLocation; }
        }
        
        public ReadDataModelMessage(String dataModelLocation)
        {
            if (!String.IsNullOrEmpty(dataModelLocation))
            {
                m_DataModelLocation = dataModelLocation;
            }
        }

    }
}
