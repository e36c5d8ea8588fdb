using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost
{
    /// <summary>
    /// One message between a socket host and its clients: a request, its response or an event.
    /// On the wire each message is a 4-byte length, then a line naming the types of its arguments and result,
    /// then the message as DataContractSerializer XML. An XmlDocument (argument, result or data member) travels as its
    /// root element: the serializer takes XmlDocument for a collection it cannot build. A Stream travels as its bytes
    /// (read back as a MemoryStream). An object travels as all its fields, its bases' too, each written as the
    /// serializer writes the field's type, where the serializer would drop or refuse its members: its class or a base
    /// is a [DataContract] marking none of its own members, or marks a property that has no setter; or it is held by a
    /// data member of a base class (the serializer knows only the member's class).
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

        /// <summary>Writes the message to the stream (the caller serializes writers).</summary>
        public void WriteTo(Stream stream)
        {
            // The runtime types of the arguments and the result go first, on one line: the reader
            // passes them as known types (Mono's serializer writes contract names, never asking a resolver).
            SocketMessage wire = (SocketMessage)MemberwiseClone();
            wire.Arguments = Arguments == null ? null : Arguments.Select(XmlDocumentData.Wrap).ToArray();
            wire.Result = XmlDocumentData.Wrap(Result);
            Type[] types = (wire.Arguments ?? new object[0]).Concat(new[] { wire.Result }).Where(a => a != null).Select(a => a.GetType()).Distinct().ToArray();
            byte[] head = Encoding.UTF8.GetBytes(string.Join("|", types.Select(t => t.AssemblyQualifiedName)) + "\n");
            MemoryStream buffer = new MemoryStream();
            buffer.Write(new byte[4], 0, 4);
            buffer.Write(head, 0, head.Length);
            new DataContractSerializer(typeof(SocketMessage), types.Concat(XmlDocumentData.Carriers), int.MaxValue, false, false, new XmlDocumentData()).WriteObject(buffer, wire);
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
            if (body == null)
            {
                return null;
            }
            int split = Array.IndexOf(body, (byte)'\n');
            IEnumerable<Type> types = Encoding.UTF8.GetString(body, 0, split).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(name => Type.GetType(name, true));
            return (SocketMessage)new DataContractSerializer(typeof(SocketMessage), types.Concat(XmlDocumentData.Carriers), int.MaxValue, false, false, new XmlDocumentData()).ReadObject(new MemoryStream(body, split + 1, body.Length - split - 1));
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
        /// An XmlDocument on the wire, and the surrogate that puts it, streams and objects travelling as their fields
        /// there for data members and turns them back when read (arguments and result are wrapped by WriteTo).
        /// </summary>
        [DataContract]
        private class XmlDocumentData : IDataContractSurrogate
        {
            /// <summary>The carriers, known to every serializer: a data member of a base type may hold one.</summary>
            public static readonly Type[] Carriers = { typeof(XmlDocumentData), typeof(StreamData), typeof(FieldData) };
            private static readonly ConcurrentDictionary<Type, bool> s_byFields = new ConcurrentDictionary<Type, bool>();

            [DataMember] public XmlElement Root;

            public static object Wrap(object value)
            {
                XmlDocument document = value as XmlDocument;
                Stream stream = value as Stream;
                if (document != null)
                {
                    return new XmlDocumentData { Root = document.DocumentElement };
                }
                if (stream != null)
                {
                    MemoryStream bytes = stream as MemoryStream ?? new MemoryStream();
                    if (bytes != stream)
                    {
                        stream.CopyTo(bytes);
                    }
                    return new StreamData { Bytes = bytes.ToArray() };
                }
                return value == null || !ByFields(value.GetType()) ? value : FieldData.From(value);
            }

            /// <summary>Whether objects of the type travel as their fields (see SocketMessage).</summary>
            private static bool ByFields(Type type)
            {
                return s_byFields.GetOrAdd(type, t => !t.IsEnum && Hierarchy(t).Any(b => b.IsDefined(typeof(DataContractAttribute), false)
                    && !b.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Any(m => m.IsDefined(typeof(DataMemberAttribute), false))
                    || b.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Any(p => p.IsDefined(typeof(DataMemberAttribute), false) && p.GetSetMethod(true) == null)));
            }

            private static IEnumerable<Type> Hierarchy(Type type)
            {
                for (; type != null && type != typeof(object); type = type.BaseType)
                {
                    yield return type;
                }
            }

            private static DataContractSerializer Serializer(Type type)
            {
                return new DataContractSerializer(type, Carriers, int.MaxValue, false, false, new XmlDocumentData());
            }

            public Type GetDataContractType(Type type)
            {
                return type == typeof(XmlDocument) ? typeof(XmlDocumentData) : typeof(Stream).IsAssignableFrom(type) ? typeof(StreamData) : ByFields(type) ? typeof(FieldData) : type;
            }

            public object GetObjectToSerialize(object obj, Type targetType)
            {
                // An object of a subclass of the data member's class travels as its fields.
                return targetType != typeof(object) && !targetType.IsInterface && obj.GetType() != targetType && targetType.IsInstanceOfType(obj) ? FieldData.From(obj) : Wrap(obj);
            }

            public object GetDeserializedObject(object obj, Type targetType)
            {
                StreamData stream = obj as StreamData;
                FieldData fields = obj as FieldData;
                if (stream != null || fields != null)
                {
                    return stream != null ? new MemoryStream(stream.Bytes) : fields.ToObject();
                }
                XmlDocumentData data = obj as XmlDocumentData;
                if (data == null)
                {
                    return obj;
                }
                XmlDocument document = new XmlDocument();
                if (data.Root != null)
                {
                    document.AppendChild(document.ImportNode(data.Root, true));
                }
                return document;
            }

            public object GetCustomDataToExport(System.Reflection.MemberInfo memberInfo, Type dataContractType) { return null; }

            public object GetCustomDataToExport(Type clrType, Type dataContractType) { return null; }

            public void GetKnownCustomDataTypes(System.Collections.ObjectModel.Collection<Type> customDataTypes) { }

            public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData) { return null; }

            public System.CodeDom.CodeTypeDeclaration ProcessImportedType(System.CodeDom.CodeTypeDeclaration typeDeclaration, System.CodeDom.CodeCompileUnit compileUnit) { return typeDeclaration; }

            /// <summary>A Stream on the wire: its bytes from its position on (a MemoryStream's all).</summary>
            [DataContract]
            private class StreamData
            {
                [DataMember] public byte[] Bytes;
            }

            /// <summary>An object on the wire as its type and its fields, one element each in the order reflection lists them.</summary>
            [DataContract]
            private class FieldData
            {
                [DataMember] public string Type;
                [DataMember] public XmlElement Fields;

                private static IEnumerable<FieldInfo> FieldsOf(Type type)
                {
                    return Hierarchy(type).SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                }

                public static FieldData From(object value)
                {
                    XmlDocument document = new XmlDocument();
                    XmlElement fields = (XmlElement)document.AppendChild(document.CreateElement("Fields"));
                    foreach (FieldInfo field in FieldsOf(value.GetType()))
                    {
                        using (XmlWriter writer = fields.CreateNavigator().AppendChild())
                        {
                            Serializer(field.FieldType).WriteObject(writer, field.GetValue(value));
                        }
                    }
                    return new FieldData { Type = value.GetType().AssemblyQualifiedName, Fields = fields };
                }

                public object ToObject()
                {
                    Type type = System.Type.GetType(Type, true);
                    object value = FormatterServices.GetUninitializedObject(type);
                    foreach (var field in FieldsOf(type).Zip(Fields.ChildNodes.OfType<XmlElement>(), (info, element) => new { info, element }))
                    {
                        field.info.SetValue(value, Serializer(field.info.FieldType).ReadObject(new XmlNodeReader(field.element)));
                    }
                    return value;
                }
            }
        }
    }
}
