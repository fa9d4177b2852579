// Stand-in for the Apache Thrift runtime: the synchronous binary protocol over an HTTP transport
// that the note-store client (NoteStore.cs, NoteStoreWrapper) calls, plus the stream transport
// that the Evernote service stand-in answers with. Only the members those callers use.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Thrift
{
    public class TException : Exception
    {
        public TException() { }
        public TException(string message) : base(message) { }
    }

    /// <summary>A failure the server reports instead of a result (message type Exception).</summary>
    public class TApplicationException : TException
    {
        public enum ExceptionType
        {
            /// <summary>
            /// The stub stops at MissingResult. Thrift's TApplicationException also defines
            /// InternalError (6) and higher codes, which Read here still casts into Type as bare
            /// numbers.
            /// </summary>
            Unknown = 0,
            UnknownMethod = 1,
            InvalidMessageType = 2,
            WrongMethodName = 3,
            BadSequenceID = 4,
            MissingResult = 5,
        }

        public ExceptionType Type;

        public TApplicationException(ExceptionType type, string message) : base(message)
        {
            Type = type;
        }

        /// <summary>Reads the struct: field 1 the message, field 2 the type.</summary>
        public static TApplicationException Read(Protocol.TProtocol iprot)
        {
            string message = null;
            ExceptionType type = ExceptionType.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                Protocol.TField field = iprot.ReadFieldBegin();
                if (field.Type == Protocol.TType.Stop)
                    break;
                if (field.ID == 1 && field.Type == Protocol.TType.String)
                    message = iprot.ReadString();
                else if (field.ID == 2 && field.Type == Protocol.TType.I32)
                    type = (ExceptionType)iprot.ReadI32();
                else
                    Protocol.TProtocolUtil.Skip(iprot, field.Type);
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new TApplicationException(type, message);
        }

        public void Write(Protocol.TProtocol oprot)
        {
            oprot.WriteStructBegin(new Protocol.TStruct("TApplicationException"));
            oprot.WriteFieldBegin(new Protocol.TField("message", Protocol.TType.String, 1));
            // This stub writes a null message as an empty string field. Thrift's Write leaves
            // field 1 out when the message is null or empty, so a reader then gets a null Message.
            oprot.WriteString(Message ?? "");
            oprot.WriteFieldEnd();
            oprot.WriteFieldBegin(new Protocol.TField("type", Protocol.TType.I32, 2));
            oprot.WriteI32((int)Type);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}

namespace Thrift.Transport
{
    public class TTransportException : TException
    {
        public TTransportException(string message) : base(message) { }
    }

    public abstract class TTransport
    {
        public abstract int Read(byte[] buffer, int offset, int length);
        public abstract void Write(byte[] buffer, int offset, int length);
        public abstract void Flush();

        /// <summary>Reads exactly length bytes or throws.</summary>
        public void ReadAll(byte[] buffer, int offset, int length)
        {
            int got = 0;
            while (got < length)
            {
                int n = Read(buffer, offset + got, length - got);
                if (n <= 0)
                    throw new TTransportException("Cannot read, remote side has closed");
                got += n;
            }
        }
    }

    /// <summary>Reads from one stream and writes to another.</summary>
    public class TStreamTransport : TTransport
    {
        private Stream _input;
        private Stream _output;

        public TStreamTransport(Stream input, Stream output)
        {
            _input = input;
            _output = output;
        }

        public override int Read(byte[] buffer, int offset, int length)
        {
            return _input.Read(buffer, offset, length);
        }

        public override void Write(byte[] buffer, int offset, int length)
        {
            _output.Write(buffer, offset, length);
        }

        public override void Flush()
        {
            _output.Flush();
        }
    }

    /// <summary>
    /// Buffers what is written; Flush posts it to the URL and makes the reply what is read next.
    /// </summary>
    public class THttpClient : TTransport
    {
        private Uri _uri;
        private MemoryStream _outgoing = new MemoryStream();
        private Stream _incoming = new MemoryStream();

        public THttpClient(string url) : this(new Uri(url)) { }

        public THttpClient(Uri uri)
        {
            _uri = uri;
        }

        public override int Read(byte[] buffer, int offset, int length)
        {
            // Before any Flush this stub reads from an empty stream and returns 0, so ReadAll
            // throws "remote side has closed". Thrift's THttpClient instead throws a not-open
            // TTransportException saying no request has been sent.
            return _incoming.Read(buffer, offset, length);
        }

        public override void Write(byte[] buffer, int offset, int length)
        {
            _outgoing.Write(buffer, offset, length);
        }

        public override void Flush()
        {
            byte[] body = _outgoing.ToArray();
            _outgoing = new MemoryStream();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_uri);
                request.Method = "POST";
                request.ContentType = "application/x-thrift";
                request.Accept = "application/x-thrift";
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
                MemoryStream reply = new MemoryStream();
                using (WebResponse response = request.GetResponse())
                    response.GetResponseStream().CopyTo(reply);
                reply.Position = 0;
                _incoming = reply;
            }
            catch (IOException e)
            {
                throw new TTransportException(e.Message);
            }
            catch (WebException e)
            {
                throw new TTransportException(e.Message);
            }
        }
    }
}

namespace Thrift.Protocol
{
    using Thrift.Transport;

    public enum TType : byte
    {
        Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10,
        String = 11, Struct = 12, Map = 13, Set = 14, List = 15,
    }

    public enum TMessageType
    {
        Call = 1,
        Reply = 2,
        Exception = 3,
        Oneway = 4,
    }

    public struct TMessage
    {
        public string Name;
        public TMessageType Type;
        public int SeqID;

        public TMessage(string name, TMessageType type, int seqid)
        {
            Name = name;
            Type = type;
            SeqID = seqid;
        }
    }

    public struct TStruct
    {
        public string Name;
        public TStruct(string name) { Name = name; }
    }

    public struct TField
    {
        public string Name;
        public TType Type;
        public short ID;

        public TField(string name, TType type, short id)
        {
            Name = name;
            Type = type;
            ID = id;
        }
    }

    public struct TList
    {
        public TType ElementType;
        public int Count;

        public TList(TType elementType, int count)
        {
            ElementType = elementType;
            Count = count;
        }
    }

    public abstract class TProtocol
    {
        public TTransport Transport { get; private set; }

        protected TProtocol(TTransport transport)
        {
            Transport = transport;
        }

        public abstract void WriteMessageBegin(TMessage message);
        public abstract void WriteMessageEnd();
        public abstract void WriteStructBegin(TStruct s);
        public abstract void WriteStructEnd();
        public abstract void WriteFieldBegin(TField field);
        public abstract void WriteFieldEnd();
        public abstract void WriteFieldStop();
        public abstract void WriteListBegin(TList list);
        public abstract void WriteListEnd();
        public abstract void WriteBool(bool b);
        public abstract void WriteByte(sbyte b);
        public abstract void WriteI16(short i);
        public abstract void WriteI32(int i);
        public abstract void WriteI64(long i);
        public abstract void WriteDouble(double d);
        public abstract void WriteString(string s);
        public abstract void WriteBinary(byte[] b);

        public abstract TMessage ReadMessageBegin();
        public abstract void ReadMessageEnd();
        public abstract TStruct ReadStructBegin();
        public abstract void ReadStructEnd();
        public abstract TField ReadFieldBegin();
        public abstract void ReadFieldEnd();
        public abstract TList ReadListBegin();
        public abstract void ReadListEnd();
        public abstract bool ReadBool();
        public abstract sbyte ReadByte();
        public abstract short ReadI16();
        public abstract int ReadI32();
        public abstract long ReadI64();
        public abstract double ReadDouble();
        public abstract string ReadString();
        public abstract byte[] ReadBinary();
    }

    /// <summary>Thrift's binary encoding: big-endian numbers, strict message headers.</summary>
    public class TBinaryProtocol : TProtocol
    {
        private const uint Version1 = 0x80010000;

        public TBinaryProtocol(TTransport transport) : base(transport) { }

        public override void WriteMessageBegin(TMessage message)
        {
            WriteI32((int)(Version1 | (uint)message.Type));
            WriteString(message.Name);
            WriteI32(message.SeqID);
        }

        public override void WriteMessageEnd() { }
        public override void WriteStructBegin(TStruct s) { }
        public override void WriteStructEnd() { }

        public override void WriteFieldBegin(TField field)
        {
            WriteByte((sbyte)field.Type);
            WriteI16(field.ID);
        }

        public override void WriteFieldEnd() { }

        public override void WriteFieldStop()
        {
            WriteByte((sbyte)TType.Stop);
        }

        public override void WriteListBegin(TList list)
        {
            WriteByte((sbyte)list.ElementType);
            WriteI32(list.Count);
        }

        public override void WriteListEnd() { }

        public override void WriteBool(bool b)
        {
            WriteByte(b ? (sbyte)1 : (sbyte)0);
        }

        public override void WriteByte(sbyte b)
        {
            Transport.Write(new byte[] { (byte)b }, 0, 1);
        }

        public override void WriteI16(short i)
        {
            WriteBigEndian(i, 2);
        }

        public override void WriteI32(int i)
        {
            WriteBigEndian(i, 4);
        }

        public override void WriteI64(long i)
        {
            WriteBigEndian(i, 8);
        }

        public override void WriteDouble(double d)
        {
            WriteI64(BitConverter.DoubleToInt64Bits(d));
        }

        public override void WriteString(string s)
        {
            WriteBinary(Encoding.UTF8.GetBytes(s));
        }

        public override void WriteBinary(byte[] b)
        {
            WriteI32(b.Length);
            Transport.Write(b, 0, b.Length);
        }

        private void WriteBigEndian(long value, int size)
        {
            byte[] bytes = new byte[size];
            for (int i = size - 1; i >= 0; i--, value >>= 8)
                bytes[i] = (byte)value;
            Transport.Write(bytes, 0, size);
        }

        public override TMessage ReadMessageBegin()
        {
            int header = ReadI32();
            // This stub accepts only the strict, versioned header and throws TTransportException
            // on a mismatch. Thrift's TBinaryProtocol by default also reads the older unversioned
            // header, where a positive first int gives the name length, and reports a bad version
            // as TProtocolException.
            if (((uint)header & 0xffff0000) != Version1)
                throw new TTransportException("Bad version in ReadMessageBegin");
            TMessage message = new TMessage();
            message.Type = (TMessageType)(header & 0xff);
            message.Name = ReadString();
            message.SeqID = ReadI32();
            return message;
        }

        public override void ReadMessageEnd() { }

        public override TStruct ReadStructBegin()
        {
            return new TStruct();
        }

        public override void ReadStructEnd() { }

        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            field.Type = (TType)ReadByte();
            if (field.Type != TType.Stop)
                field.ID = ReadI16();
            return field;
        }

        public override void ReadFieldEnd() { }

        public override TList ReadListBegin()
        {
            TList list = new TList();
            list.ElementType = (TType)ReadByte();
            list.Count = ReadI32();
            return list;
        }

        public override void ReadListEnd() { }

        public override bool ReadBool()
        {
            return ReadByte() == 1;
        }

        public override sbyte ReadByte()
        {
            return (sbyte)ReadBigEndian(1);
        }

        public override short ReadI16()
        {
            return (short)ReadBigEndian(2);
        }

        public override int ReadI32()
        {
            return (int)ReadBigEndian(4);
        }

        public override long ReadI64()
        {
            return ReadBigEndian(8);
        }

        public override double ReadDouble()
        {
            return BitConverter.Int64BitsToDouble(ReadI64());
        }

        public override string ReadString()
        {
            return Encoding.UTF8.GetString(ReadBinary());
        }

        public override byte[] ReadBinary()
        {
            int size = ReadI32();
            byte[] bytes = new byte[size];
            Transport.ReadAll(bytes, 0, size);
            return bytes;
        }

        private long ReadBigEndian(int size)
        {
            byte[] bytes = new byte[size];
            Transport.ReadAll(bytes, 0, size);
            long value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | bytes[i];
            // Sign-extends the narrower types.
            int shift = 64 - size * 8;
            return (value << shift) >> shift;
        }
    }

    public static class TProtocolUtil
    {
        /// <summary>Reads past a value of the given type.</summary>
        public static void Skip(TProtocol prot, TType type)
        {
            switch (type)
            {
                case TType.Bool: prot.ReadBool(); break;
                case TType.Byte: prot.ReadByte(); break;
                case TType.I16: prot.ReadI16(); break;
                case TType.I32: prot.ReadI32(); break;
                case TType.I64: prot.ReadI64(); break;
                case TType.Double: prot.ReadDouble(); break;
                case TType.String: prot.ReadBinary(); break;
                case TType.Struct:
                    prot.ReadStructBegin();
                    while (true)
                    {
                        TField field = prot.ReadFieldBegin();
                        if (field.Type == TType.Stop)
                            break;
                        Skip(prot, field.Type);
                        prot.ReadFieldEnd();
                    }
                    prot.ReadStructEnd();
                    break;
                case TType.List:
                case TType.Set:
                    TList list = prot.ReadListBegin();
                    for (int i = 0; i < list.Count; i++)
                        Skip(prot, list.ElementType);
                    prot.ReadListEnd();
                    break;
                case TType.Map:
                    TType key = (TType)prot.ReadByte();
                    TType value = (TType)prot.ReadByte();
                    int count = prot.ReadI32();
                    for (int i = 0; i < count; i++)
                    {
                        Skip(prot, key);
                        Skip(prot, value);
                    }
                    break;
            }
        }
    }
}
