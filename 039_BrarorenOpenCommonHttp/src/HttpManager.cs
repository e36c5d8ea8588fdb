/*
 * Keeps the list of processors one application adds and mirrors each change into the static
 * registry in AHttpHandler that the request handlers read. Start must run first: it creates the
 * list and initializes the serializers, and the other methods lock on that list. Every method
 * takes the list lock first and the registry lock second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Braroren.Open.Common.Http.Handlers;
using Braroren.Open.Common.Http.Processors;
using Braroren.Open.Common.Http.Serializers;

namespace Braroren.Open.Common.Http
{
    public class HttpManager
    {
        #region Methods (4)

        // Public Methods (4) 
        public void AddProcessor(HttpVerb verbs, Type processorType, List<object> initializationObjects)
        {
            if (processorType == null)
            {
                throw new ArgumentNullException("processorType");
            }

            // If a valid processor return
            var processor = HttpProcessorFactory.Create(verbs, processorType, initializationObjects);

            // A null from the factory registers nothing. The processor is added to the local list
            // even when the registry already held its path and kept the earlier processor.
            if (processor != null)
            {
                lock (((ICollection)m_Processors).SyncRoot)
                {
                    AHttpHandler.RegisterProcessor(processor);

                    m_Processors.Add(processor);
                }
            }
        }

        public void RemoveProcessor(Type processorType)
        {
            if (processorType == null)
            {
                throw new ArgumentNullException("processorType");
            }

            lock (((ICollection)m_Processors).SyncRoot)
            {
                int index = -1;

                // Matches on the exact runtime type and removes only the first match. A type that
                // was never added is ignored.
                if ((index = m_Processors.FindIndex(t => t.GetType() == (processorType))) != -1)
                {
                    AHttpHandler.UnregisterProcessor(m_Processors[index]);

                    m_Processors.RemoveAt(index);
                }
            }
        }

        public void Start()
        {
            // Calling Start again replaces the list without unregistering the processors it held.
            m_Processors = new List<IProcessor>();

            SerializerAccessor.InitializeSerializers();
        }

        /// <summary>
        /// Unregisters the processors this manager added from AHttpHandler and clears the local
        /// list.
        /// </summary>
        public void Stop()
        {
            lock (((ICollection)m_Processors).SyncRoot)
            {
                foreach (var processor in m_Processors)
                {
                    AHttpHandler.UnregisterProcessor(processor);
                }

                m_Processors.Clear();
            }
        }
        #endregion Methods

        #region Fields (1)

        private List<IProcessor> m_Processors;
        #endregion Fields
    }
}
