// Stand-in for the Ice 3.4 runtime: the public streaming interfaces (InputStream/OutputStream) the
// generated ice_write/ice_read helpers use, over the same BasicStream encoding.
namespace Ice
{
    public interface OutputStream
    {
        Communicator communicator();
        void writeBool(bool v);
        void writeByte(byte v);
        void writeShort(short v);
        void writeInt(int v);
        void writeLong(long v);
        void writeFloat(float v);
        void writeDouble(double v);
        void writeString(string v);
        void writeSize(int sz);
        void writeBoolSeq(bool[] v);
        void writeByteSeq(byte[] v);
        void writeIntSeq(int[] v);
        void writeLongSeq(long[] v);
        void writeDoubleSeq(double[] v);
        void writeStringSeq(string[] v);
        void writeProxy(ObjectPrx v);
        void writeObject(Object v);
        void writeTypeId(string id);
        void startSlice();
        void endSlice();
        void startEncapsulation();
        void endEncapsulation();
        void writePendingObjects();
        byte[] finished();
        void destroy();
    }

    public interface InputStream
    {
        Communicator communicator();
        bool readBool();
        byte readByte();
        short readShort();
        int readInt();
        long readLong();
        float readFloat();
        double readDouble();
        string readString();
        int readSize();
        int readAndCheckSeqSize(int minSize);
        bool[] readBoolSeq();
        byte[] readByteSeq();
        int[] readIntSeq();
        long[] readLongSeq();
        double[] readDoubleSeq();
        string[] readStringSeq();
        ObjectPrx readProxy();
        void readObject(ReadObjectCallback cb);
        string readTypeId();
        void startSlice();
        void endSlice();
        void skipSlice();
        void startEncapsulation();
        void endEncapsulation();
        void readPendingObjects();
        void destroy();
    }

    public sealed class OutputStreamI : OutputStream
    {
        private readonly Communicator _communicator;
        internal readonly IceInternal.BasicStream stream;

        public OutputStreamI(Communicator communicator)
        {
            _communicator = communicator;
            stream = new IceInternal.BasicStream(communicator);
        }

        public Communicator communicator() { return _communicator; }
        public void writeBool(bool v) { stream.writeBool(v); }
        public void writeByte(byte v) { stream.writeByte(v); }
        public void writeShort(short v) { stream.writeShort(v); }
        public void writeInt(int v) { stream.writeInt(v); }
        public void writeLong(long v) { stream.writeLong(v); }
        public void writeFloat(float v) { stream.writeFloat(v); }
        public void writeDouble(double v) { stream.writeDouble(v); }
        public void writeString(string v) { stream.writeString(v); }
        public void writeSize(int sz) { stream.writeSize(sz); }
        public void writeBoolSeq(bool[] v) { stream.writeBoolSeq(v); }
        public void writeByteSeq(byte[] v) { stream.writeByteSeq(v); }
        public void writeIntSeq(int[] v) { stream.writeIntSeq(v); }
        public void writeLongSeq(long[] v) { stream.writeLongSeq(v); }
        public void writeDoubleSeq(double[] v) { stream.writeDoubleSeq(v); }
        public void writeStringSeq(string[] v) { stream.writeStringSeq(v); }
        public void writeProxy(ObjectPrx v) { stream.writeProxy(v); }
        public void writeObject(Object v) { stream.writeObject(v); }
        public void writeTypeId(string id) { stream.writeTypeId(id); }
        public void startSlice() { stream.startWriteSlice(); }
        public void endSlice() { stream.endWriteSlice(); }
        public void startEncapsulation() { stream.startWriteEncaps(); }
        public void endEncapsulation() { stream.endWriteEncaps(); }
        public void writePendingObjects() { stream.writePendingObjects(); }
        public byte[] finished() { return stream.finished(); }
        /// <summary>
        /// destroy does nothing in this stub, so the stream can still be written after it; Ice's
        /// own destroy drops its underlying stream.
        /// </summary>
        public void destroy() { }
    }

    public sealed class InputStreamI : InputStream
    {
        private readonly Communicator _communicator;
        internal readonly IceInternal.BasicStream stream;

        public InputStreamI(Communicator communicator, byte[] data)
        {
            _communicator = communicator;
            stream = new IceInternal.BasicStream(communicator, data, data.Length);
        }

        public Communicator communicator() { return _communicator; }
        public bool readBool() { return stream.readBool(); }
        public byte readByte() { return stream.readByte(); }
        public short readShort() { return stream.readShort(); }
        public int readInt() { return stream.readInt(); }
        public long readLong() { return stream.readLong(); }
        public float readFloat() { return stream.readFloat(); }
        public double readDouble() { return stream.readDouble(); }
        public string readString() { return stream.readString(); }
        public int readSize() { return stream.readSize(); }
        public int readAndCheckSeqSize(int minSize) { return stream.readAndCheckSeqSize(minSize); }
        public bool[] readBoolSeq() { return stream.readBoolSeq(); }
        public byte[] readByteSeq() { return stream.readByteSeq(); }
        public int[] readIntSeq() { return stream.readIntSeq(); }
        public long[] readLongSeq() { return stream.readLongSeq(); }
        public double[] readDoubleSeq() { return stream.readDoubleSeq(); }
        public string[] readStringSeq() { return stream.readStringSeq(); }
        public ObjectPrx readProxy() { return stream.readProxy(); }
        public void readObject(ReadObjectCallback cb) { stream.readObject(cb); }
        public string readTypeId() { return stream.readTypeId(); }
        public void startSlice() { stream.startReadSlice(); }
        public void endSlice() { stream.endReadSlice(); }
        public void skipSlice() { stream.skipSlice(); }
        public void startEncapsulation() { stream.startReadEncaps(); }
        public void endEncapsulation() { stream.endReadEncaps(); }
        public void readPendingObjects() { stream.readPendingObjects(); }
        /// <summary>
        /// Like the output side, destroy is empty in this stub, so the data stays readable after
        /// it; Ice's own destroy drops the stream.
        /// </summary>
        public void destroy() { }
    }
}
