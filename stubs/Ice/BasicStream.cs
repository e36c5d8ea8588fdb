// Stand-in for the Ice 3.4 runtime (ZeroC Ice is not served by any registry): the marshalling stream the
// slice2cs generated code writes to and reads from. Both ends run this runtime, so the encoding is our own:
// little-endian primitives, Ice-style sizes, length-prefixed encapsulations and slices, class instances sent
// by index after the parameters (writePendingObjects / readPendingObjects) and patched into their fields.
using System;
using System.Collections.Generic;
using System.Text;

namespace IceInternal
{
    public class BasicStream
    {
        private byte[] _buf = new byte[256];
        private int _pos;
        private int _limit;
        private readonly Stack<int> _encaps = new Stack<int>();
        private readonly Stack<int> _slices = new Stack<int>();

        // Class instances written: index per instance, and the ones still to marshal.
        private Dictionary<Ice.Object, int> _writeIndex;
        private List<Ice.Object> _writePending;
        // Class instances read: instance per index, and the patchers waiting for one.
        private Dictionary<int, Ice.Object> _readObjects;
        private Dictionary<int, List<IPatcher>> _patchers;

        internal BasicStream(Ice.Communicator communicator)
        {
            this.communicator = communicator;
        }

        internal BasicStream(Ice.Communicator communicator, byte[] data, int length)
        {
            this.communicator = communicator;
            _buf = data;
            _limit = length;
        }

        internal Ice.Communicator communicator { get; private set; }

        internal int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        internal int size
        {
            get { return _limit; }
        }

        internal byte[] buffer
        {
            get { return _buf; }
        }

        public bool isEmpty()
        {
            return _limit == 0;
        }

        internal byte[] finished()
        {
            byte[] r = new byte[_limit];
            Buffer.BlockCopy(_buf, 0, r, 0, _limit);
            return r;
        }

        #region Raw bytes

        private void expand(int n)
        {
            if (_pos + n > _buf.Length)
            {
                byte[] nb = new byte[Math.Max(_buf.Length * 2, _pos + n)];
                Buffer.BlockCopy(_buf, 0, nb, 0, _limit);
                _buf = nb;
            }
        }

        private void put(byte[] b, int off, int n)
        {
            expand(n);
            Buffer.BlockCopy(b, off, _buf, _pos, n);
            _pos += n;
            if (_pos > _limit)
            {
                _limit = _pos;
            }
        }

        private int take(int n)
        {
            if (n < 0 || _pos + n > _limit)
            {
                throw new Ice.UnmarshalOutOfBoundsException();
            }
            int p = _pos;
            _pos += n;
            return p;
        }

        internal void rewriteInt(int v, int at)
        {
            // BitConverter uses the machine's byte order, so these bytes are little-endian only on
            // a little-endian host. Ice's own stream writes little-endian on every host.
            byte[] b = BitConverter.GetBytes(v);
            Buffer.BlockCopy(b, 0, _buf, at, 4);
        }

        #endregion

        #region Primitives

        public void writeByte(byte v)
        {
            expand(1);
            _buf[_pos++] = v;
            if (_pos > _limit)
            {
                _limit = _pos;
            }
        }

        public byte readByte()
        {
            return _buf[take(1)];
        }

        public void writeBool(bool v)
        {
            writeByte(v ? (byte)1 : (byte)0);
        }

        public bool readBool()
        {
            return readByte() != 0;
        }

        public void writeShort(short v)
        {
            put(BitConverter.GetBytes(v), 0, 2);
        }

        public short readShort()
        {
            return BitConverter.ToInt16(_buf, take(2));
        }

        public void writeInt(int v)
        {
            put(BitConverter.GetBytes(v), 0, 4);
        }

        public int readInt()
        {
            return BitConverter.ToInt32(_buf, take(4));
        }

        public void writeLong(long v)
        {
            put(BitConverter.GetBytes(v), 0, 8);
        }

        public long readLong()
        {
            return BitConverter.ToInt64(_buf, take(8));
        }

        public void writeFloat(float v)
        {
            put(BitConverter.GetBytes(v), 0, 4);
        }

        public float readFloat()
        {
            return BitConverter.ToSingle(_buf, take(4));
        }

        public void writeDouble(double v)
        {
            put(BitConverter.GetBytes(v), 0, 8);
        }

        public double readDouble()
        {
            return BitConverter.ToDouble(_buf, take(8));
        }

        public void writeSize(int v)
        {
            if (v < 255)
            {
                writeByte((byte)v);
            }
            else
            {
                writeByte(255);
                writeInt(v);
            }
        }

        public int readSize()
        {
            int v = readByte();
            if (v == 255)
            {
                v = readInt();
                if (v < 0)
                {
                    throw new Ice.NegativeSizeException();
                }
            }
            return v;
        }

        /// <summary>Reads a sequence size and checks that the stream can hold that many elements of minSize bytes.</summary>
        public int readAndCheckSeqSize(int minSize)
        {
            int sz = readSize();
            if ((long)sz * minSize > _limit - _pos)
            {
                throw new Ice.UnmarshalOutOfBoundsException();
            }
            return sz;
        }

        public void writeString(string v)
        {
            if (string.IsNullOrEmpty(v))
            {
                writeSize(0);
                return;
            }
            byte[] b = Encoding.UTF8.GetBytes(v);
            writeSize(b.Length);
            put(b, 0, b.Length);
        }

        public string readString()
        {
            int n = readSize();
            if (n == 0)
            {
                return "";
            }
            return Encoding.UTF8.GetString(_buf, take(n), n);
        }

        #endregion

        #region Sequences

        public void writeByteSeq(byte[] v)
        {
            if (v == null)
            {
                writeSize(0);
                return;
            }
            writeSize(v.Length);
            put(v, 0, v.Length);
        }

        public byte[] readByteSeq()
        {
            int n = readAndCheckSeqSize(1);
            byte[] r = new byte[n];
            Buffer.BlockCopy(_buf, take(n), r, 0, n);
            return r;
        }

        public void writeBoolSeq(bool[] v)
        {
            writeSize(v == null ? 0 : v.Length);
            if (v != null) foreach (bool e in v) writeBool(e);
        }

        public bool[] readBoolSeq()
        {
            bool[] r = new bool[readAndCheckSeqSize(1)];
            for (int i = 0; i < r.Length; i++) r[i] = readBool();
            return r;
        }

        public void writeIntSeq(int[] v)
        {
            writeSize(v == null ? 0 : v.Length);
            if (v != null) foreach (int e in v) writeInt(e);
        }

        public int[] readIntSeq()
        {
            int[] r = new int[readAndCheckSeqSize(4)];
            for (int i = 0; i < r.Length; i++) r[i] = readInt();
            return r;
        }

        public void writeLongSeq(long[] v)
        {
            writeSize(v == null ? 0 : v.Length);
            if (v != null) foreach (long e in v) writeLong(e);
        }

        public long[] readLongSeq()
        {
            long[] r = new long[readAndCheckSeqSize(8)];
            for (int i = 0; i < r.Length; i++) r[i] = readLong();
            return r;
        }

        public void writeDoubleSeq(double[] v)
        {
            writeSize(v == null ? 0 : v.Length);
            if (v != null) foreach (double e in v) writeDouble(e);
        }

        public double[] readDoubleSeq()
        {
            double[] r = new double[readAndCheckSeqSize(8)];
            for (int i = 0; i < r.Length; i++) r[i] = readDouble();
            return r;
        }

        public void writeStringSeq(string[] v)
        {
            writeSize(v == null ? 0 : v.Length);
            if (v != null) foreach (string e in v) writeString(e);
        }

        public string[] readStringSeq()
        {
            string[] r = new string[readAndCheckSeqSize(1)];
            for (int i = 0; i < r.Length; i++) r[i] = readString();
            return r;
        }

        public void writeStringSeq(int count, IEnumerable<string> v)
        {
            writeSize(count);
            if (v != null) foreach (string e in v) writeString(e);
        }

        public void readStringSeq(out List<string> l)
        {
            l = new List<string>(readStringSeq());
        }

        public void writeIntSeq(int count, IEnumerable<int> v)
        {
            writeSize(count);
            if (v != null) foreach (int e in v) writeInt(e);
        }

        public void readIntSeq(out List<int> l)
        {
            l = new List<int>(readIntSeq());
        }

        #endregion

        #region Encapsulations and slices

        public void startWriteEncaps()
        {
            if (_encaps.Count == 0)
            {
                _writeIndex = null;
                _writePending = null;
            }
            _encaps.Push(_pos);
            // Only the size is written. Ice follows the size with the encoding's major and minor
            // version bytes, so every encapsulation here is two bytes shorter than Ice's.
            writeInt(0);
        }

        public void endWriteEncaps()
        {
            int start = _encaps.Pop();
            rewriteInt(_pos - start, start);
        }

        internal bool inWriteEncaps
        {
            get { return _encaps.Count > 0; }
        }

        public void startReadEncaps()
        {
            if (_encaps.Count == 0)
            {
                _readObjects = null;
                _patchers = null;
            }
            int start = _pos;
            int sz = readInt();
            // Only the size is checked here. Ice also reads the two encoding version bytes after
            // the size and rejects an encoding it does not support.
            if (sz < 4 || start + sz > _limit)
            {
                throw new Ice.EncapsulationException("invalid encapsulation size");
            }
            _encaps.Push(start + sz);
        }

        public void endReadEncaps()
        {
            // Moves to the end of the encapsulation, past whatever the reader did not consume.
            _pos = _encaps.Pop();
        }

        public void skipEmptyEncaps()
        {
            int sz = readInt();
            // An empty encapsulation here is just its 4-byte size, so 4 is required. In Ice an
            // empty one is 6 bytes: the size plus the encoding version.
            if (sz != 4)
            {
                throw new Ice.EncapsulationException("encapsulation is not empty");
            }
        }

        public void startWriteSlice()
        {
            _slices.Push(_pos);
            writeInt(0);
        }

        public void endWriteSlice()
        {
            int start = _slices.Pop();
            rewriteInt(_pos - start, start);
        }

        public void startReadSlice()
        {
            int start = _pos;
            int sz = readInt();
            if (sz < 4 || start + sz > _limit)
            {
                throw new Ice.UnmarshalOutOfBoundsException();
            }
            _slices.Push(start + sz);
        }

        public void endReadSlice()
        {
            _pos = _slices.Pop();
        }

        public void skipSlice()
        {
            int start = _pos;
            int sz = readInt();
            if (sz < 4 || start + sz > _limit)
            {
                throw new Ice.UnmarshalOutOfBoundsException();
            }
            _pos = start + sz;
        }

        public void writeTypeId(string id)
        {
            // The full type id string is written every time. Ice writes a flag before the first
            // occurrence of an id, then refers to a repeated id by a size index instead of the
            // string.
            writeString(id);
        }

        public string readTypeId()
        {
            return readString();
        }

        #endregion

        #region Proxies

        public void writeProxy(Ice.ObjectPrx v)
        {
            if (v == null)
            {
                new Ice.Identity().write__(this);
                return;
            }
            ((Ice.ObjectPrxHelperBase)v).reference__().write(this);
        }

        public Ice.ObjectPrx readProxy()
        {
            Reference r = Reference.read(this, communicator);
            if (r == null)
            {
                return null;
            }
            Ice.ObjectPrxHelperBase p = new Ice.ObjectPrxHelper();
            p.setup__(r);
            return p;
        }

        #endregion

        #region Class instances

        public void writeObject(Ice.Object v)
        {
            if (v == null)
            {
                writeInt(0);
                return;
            }
            if (_writeIndex == null)
            {
                _writeIndex = new Dictionary<Ice.Object, int>(ReferenceComparer.Instance);
                _writePending = new List<Ice.Object>();
            }
            int index;
            if (!_writeIndex.TryGetValue(v, out index))
            {
                index = _writeIndex.Count + 1;
                _writeIndex.Add(v, index);
                _writePending.Add(v);
            }
            writeInt(-index);
        }

        public void writePendingObjects()
        {
            while (_writePending != null && _writePending.Count > 0)
            {
                List<Ice.Object> batch = _writePending;
                _writePending = new List<Ice.Object>();
                writeSize(batch.Count);
                foreach (Ice.Object o in batch)
                {
                    writeInt(_writeIndex[o]);
                    o.ice_preMarshal();
                    o.write__(this);
                }
            }
            writeSize(0);
        }

        public void readObject(IPatcher patcher)
        {
            int index = readInt();
            if (index == 0)
            {
                patcher.patch(null);
                return;
            }
            if (index > 0)
            {
                throw new Ice.MarshalException("class instance index out of range");
            }
            index = -index;
            Ice.Object v;
            if (_readObjects != null && _readObjects.TryGetValue(index, out v))
            {
                patcher.patch(v);
                return;
            }
            if (_patchers == null)
            {
                _patchers = new Dictionary<int, List<IPatcher>>();
            }
            List<IPatcher> l;
            if (!_patchers.TryGetValue(index, out l))
            {
                _patchers[index] = l = new List<IPatcher>();
            }
            l.Add(patcher);
        }

        internal void readObject(Ice.ReadObjectCallback cb)
        {
            IPatcher p = cb as IPatcher;
            readObject(p ?? new CallbackPatcher(cb));
        }

        public void readPendingObjects()
        {
            int n;
            List<Ice.Object> read = new List<Ice.Object>();
            while ((n = readSize()) > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    read.Add(readInstance(readInt()));
                }
            }
            if (_patchers != null && _patchers.Count > 0)
            {
                throw new Ice.MarshalException("index for class received, but no instance");
            }
            foreach (Ice.Object o in read)
            {
                o.ice_postUnmarshal();
            }
        }

        private Ice.Object readInstance(int index)
        {
            if (_readObjects == null)
            {
                _readObjects = new Dictionary<int, Ice.Object>();
            }
            string id = readTypeId();
            Ice.Object v;
            while (true)
            {
                // Classes are found only by reflection over the loaded assemblies. Ice first asks
                // the object factories registered with the communicator, which this stub never
                // consults.
                Type t = TypeIds.find(id);
                if (t != null && typeof(Ice.Object).IsAssignableFrom(t) && !t.IsAbstract)
                {
                    v = (Ice.Object)Activator.CreateInstance(t);
                    break;
                }
                if (id == Ice.ObjectImpl.ice_staticId())
                {
                    throw new Ice.NoObjectFactoryException("no class for the received type", id);
                }
                // Unknown derived type: skip its slice and try the next base type.
                skipSlice();
                id = readTypeId();
            }
            _readObjects[index] = v;
            v.read__(this, false);
            List<IPatcher> l;
            if (_patchers != null && _patchers.TryGetValue(index, out l))
            {
                _patchers.Remove(index);
                foreach (IPatcher p in l)
                {
                    p.patch(v);
                }
            }
            return v;
        }

        #endregion

        #region User exceptions

        internal void writeUserException(Ice.UserException ex)
        {
            // Only the exception's name and its fields are written. Ice writes a flag telling
            // whether class instances follow, then one type id per slice of the exception.
            writeString(ex.ice_name());
            ex.write__(this);
            writePendingObjects();
        }

        internal void throwException()
        {
            string name = readString();
            Type t = TypeIds.find("::" + name.Replace(".", "::"));
            if (t == null || !typeof(Ice.UserException).IsAssignableFrom(t))
            {
                // An unknown name ends reading at once with UnknownUserException. Ice instead
                // skips the slice of an unknown derived exception and tries its base, as
                // readInstance does here for classes.
                throw new Ice.UnknownUserException(name);
            }
            Ice.UserException ex = (Ice.UserException)Activator.CreateInstance(t);
            ex.read__(this, true);
            readPendingObjects();
            throw ex;
        }

        #endregion

        private sealed class CallbackPatcher : IPatcher
        {
            private readonly Ice.ReadObjectCallback _cb;

            public CallbackPatcher(Ice.ReadObjectCallback cb)
            {
                _cb = cb;
            }

            public void patch(Ice.Object v)
            {
                _cb.invoke(v);
            }

            public string type()
            {
                return Ice.ObjectImpl.ice_staticId();
            }
        }

        private sealed class ReferenceComparer : IEqualityComparer<Ice.Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Ice.Object a, Ice.Object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(Ice.Object o)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
            }
        }
    }

    /// <summary>Maps Slice type ids ("::A::B::C") to the C# types of the loaded assemblies ("A.B.C").</summary>
    internal static class TypeIds
    {
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        public static Type find(string id)
        {
            lock (_types)
            {
                Type t;
                if (_types.TryGetValue(id, out t))
                {
                    return t;
                }
                string name = id.StartsWith("::", StringComparison.Ordinal) ? id.Substring(2).Replace("::", ".") : id;
                foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = a.GetType(name);
                    if (t != null)
                    {
                        break;
                    }
                }
                if (t != null)
                {
                    _types[id] = t;
                }
                return t;
            }
        }
    }

    public interface IPatcher
    {
        void patch(Ice.Object v);

        string type();
    }

    public abstract class Patcher<T> : IPatcher, Ice.ReadObjectCallback
    {
        private readonly string _type;

        protected Patcher(string type)
        {
            _type = type;
        }

        public abstract void patch(Ice.Object v);

        public virtual string type()
        {
            return _type;
        }

        public virtual void invoke(Ice.Object v)
        {
            patch(v);
        }
    }

    /// <summary>Receives a class instance read as an operation parameter or result.</summary>
    public sealed class ParamPatcher<T> : Patcher<T> where T : Ice.Object
    {
        public T value;

        public ParamPatcher(string type)
            : base(type)
        {
        }

        public override void patch(Ice.Object v)
        {
            if (v != null && !(v is T))
            {
                Ex.throwUOE(type(), v.ice_id());
            }
            value = (T)v;
        }
    }

    /// <summary>Stores a class instance read as a sequence element at its index.</summary>
    public sealed class ListPatcher<T> : Patcher<T>
    {
        private readonly List<T> _seq;
        private readonly int _index;

        public ListPatcher(string type, List<T> seq, int index)
            : base(type)
        {
            _seq = seq;
            _index = index;
        }

        public override void patch(Ice.Object v)
        {
            if (v != null && !(v is T))
            {
                Ex.throwUOE(type(), v.ice_id());
            }
            while (_seq.Count <= _index)
            {
                _seq.Add(default(T));
            }
            _seq[_index] = (T)(object)v;
        }
    }

    public static class Ex
    {
        public static void throwUOE(string expectedType, string actualType)
        {
            throw new Ice.UnexpectedObjectException(
                "expected element of type `" + expectedType + "' but received '" + actualType, actualType, expectedType);
        }
    }
}
