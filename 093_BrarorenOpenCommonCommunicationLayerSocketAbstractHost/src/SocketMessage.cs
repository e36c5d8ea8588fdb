using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost
{
    /// <summary>
    /// One message between a socket host and its clients: a request, its response or an event.
    /// On the wire each message is a 4-byte length followed by the message as DataContractSerializer XML.
    /// </summary>
    [DataContract]
    public class SocketMessage
    {
        /// <summary>Request number the response repeats; 0 for an event.</summary>
        [DataMember] public int Id;
        /// <summary>Address of the host (base address/device urn).</summary>
        [DataMember] public string Address;
        /// <summary>Name of the contract interface (callback contract for an event).</summary>
        [DataMember] public string Contract;
        /// <summary>Name of the operation (event name for an event).</summary>
        [DataMember] public string Operation;
        /// <summary>Urn of the device an aggregate host forwards the call to; null for the host itself.</summary>
        [DataMember] public string Urn;
        /// <summary>Arguments; in a response, the arguments after the call (out parameters).</summary>
        [DataMember] public object[] Arguments;
        /// <summary>Return value of the operation.</summary>
        [DataMember] public object Result;
        /// <summary>Message of the exception the operation threw; null on success.</summary>
        [DataMember] public string Fault;

        private static readonly DataContractSerializer s_serializer = new DataContractSerializer(typeof(SocketMessage), null, int.MaxValue, false, false, null, new TypeNameResolver());

        /// <summary>Writes the message to the stream (the caller serializes writers).</summary>
        public void WriteTo(Stream stream)
        {
            MemoryStream buffer = new MemoryStream();
            buffer.Write(new byte[4], 0, 4);
            s_serializer.WriteObject(buffer, this);
            byte[] frame = buffer.ToArray();
            BitConverter.GetBytes(frame.Length - 4).CopyTo(frame, 0);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>Reads the next message; null when the other end closed the connection.</summary>
        public static SocketMessage ReadFrom(Stream stream)
        {
            byte[] head = ReadExactly(stream, 4);
            if (head == null)
            {
                return null;
            }
            byte[] body = ReadExactly(stream, BitConverter.ToInt32(head, 0));
            return body == null ? null : (SocketMessage)s_serializer.ReadObject(new MemoryStream(body));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(data, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
            }
            return data;
        }

        /// <summary>
        /// Names every argument type by its CLR name and assembly, so any data contract of the
        /// contracts travels without a list of known types.
        /// </summary>
        private class TypeNameResolver : DataContractResolver
        {
            public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
            {
                if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                {
                    return true;
                }
                XmlDictionary dictionary = new XmlDictionary();
                typeName = dictionary.Add(XmlConvert.EncodeLocalName(type.FullName));
                typeNamespace = dictionary.Add("clr:" + type.Assembly.GetName().Name);
                return true;
            }

            public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
            {
                Type type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
                if (type == null && typeNamespace.StartsWith("clr:"))
                {
                    string assemblyName = typeNamespace.Substring(4);
                    string fullName = XmlConvert.DecodeName(typeName);
                    System.Reflection.Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName);
                    type = assembly != null ? assembly.GetType(fullName) : Type.GetType(fullName + ", " + assemblyName);
                }
                return type;
            }
        }
    }
}
