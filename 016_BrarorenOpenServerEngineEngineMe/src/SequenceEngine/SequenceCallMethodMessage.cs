/*
 * Carries a sequence id, a method name and an int-keyed parameter dictionary, all set once in the
 * constructor and read-only afterwards.
 */
using System.Collections.Generic;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    public class SequenceCallMethodMessage : AGatewayMessageBase
    {
        #region Properties

        public int SequenceId { get; private set; }

        public string Method { get; private set; }

        public Dictionary<int, string> MethodParameters { get; private set; }

        #endregion Properties

        public SequenceCallMethodMessage(int Id, string method, Dictionary<int, string> parameters)
        {
            SequenceId = Id;
            Method = method;
            // The caller's dictionary is stored by reference, so the caller's later changes show
            // through here.
            MethodParameters = parameters;
        }
    }
}
