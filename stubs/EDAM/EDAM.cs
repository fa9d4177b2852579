// Stand-in for the rest of the generated EDAM note-store code that NoteStore.cs (in
// Evernote.EDAM/NoteStore) builds on: the client's constructor and fields, listNotebooks,
// createNotebook and listNoteVersions, the args/result structs of every call, and the types they
// name, with only the fields that the connector or the service stand-in reads or sets. Structs
// are written and read with Thrift's binary encoding by StructIO, each public field numbered in
// declaration order (results: 0 for the success value, then the exceptions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Thrift;
using Thrift.Protocol;
using Evernote.EDAM.Error;
using Evernote.EDAM.Type;

namespace Evernote.EDAM.UserStore
{
    /// <summary>Holds the namespace that the wrapper's using lines name; nothing here is called.</summary>
    public class UserStore { }
}

namespace Evernote.EDAM.Type
{
    public class Data : StructIO.Struct
    {
        public byte[] BodyHash;
        public int Size;
        public byte[] Body;
    }

    public class Resource : StructIO.Struct
    {
        public Data Data;
        public string Mime;
    }

    public class Note : StructIO.Struct
    {
        public string Guid;
        public string Title;
        public string Content;
        public string NotebookGuid;
        public List<Resource> Resources;
    }

    public class Notebook : StructIO.Struct
    {
        public string Guid;
        public string Name;
        public bool DefaultNotebook;
    }

    public class SavedSearch : StructIO.Struct { }
}

namespace Evernote.EDAM.Error
{
    public enum EDAMErrorCode
    {
        BAD_DATA_FORMAT = 1,
        PERMISSION_DENIED = 2,
        LIMIT_REACHED = 3,
        QUOTA_REACHED = 4,
        INVALID_AUTH = 5,
        DATA_CONFLICT = 6,
        ENML_VALIDATION = 7,
    }

    public class EDAMUserException : Exception
    {
        public EDAMErrorCode ErrorCode;
        public string Parameter;
    }

    public class EDAMSystemException : Exception { }

    public class EDAMNotFoundException : Exception { }
}

namespace Evernote.EDAM.NoteStore
{
    public class NoteFilter : StructIO.Struct { }
    public class NoteList : StructIO.Struct { }
    public class NotesMetadataList : StructIO.Struct { }
    public class NotesMetadataResultSpec : StructIO.Struct { }
    public class NoteCollectionCounts : StructIO.Struct { }
    public class NoteVersionId : StructIO.Struct { }

    public partial class NoteStore
    {
        /// <summary>The calls the connector makes and the service stand-in answers.</summary>
        public interface Iface
        {
            /// <summary>
            /// Only three calls are declared here, while the generated NoteStore.Iface declares
            /// every note-store call.
            /// </summary>
            List<Notebook> listNotebooks(string authenticationToken);
            Notebook createNotebook(string authenticationToken, Notebook notebook);
            Note createNote(string authenticationToken, Note note);
        }

        public partial class Client
        {
            protected TProtocol iprot_;
            protected TProtocol oprot_;
            protected int seqid_;

            public Client(TProtocol prot) : this(prot, prot) { }

            public Client(TProtocol iprot, TProtocol oprot)
            {
                iprot_ = iprot;
                oprot_ = oprot;
            }

            public List<Notebook> listNotebooks(string authenticationToken)
            {
                return Call("listNotebooks", new listNotebooks_args { AuthenticationToken = authenticationToken }, new listNotebooks_result());
            }

            public Notebook createNotebook(string authenticationToken, Notebook notebook)
            {
                return Call("createNotebook", new createNotebook_args { AuthenticationToken = authenticationToken, Notebook = notebook }, new createNotebook_result());
            }

            public void send_listNoteVersions(string authenticationToken, string noteGuid)
            {
                Send("listNoteVersions", new listNoteVersions_args { AuthenticationToken = authenticationToken, NoteGuid = noteGuid });
            }

            public List<NoteVersionId> recv_listNoteVersions()
            {
                return Receive("listNoteVersions", new listNoteVersions_result());
            }

            private T Call<T>(string name, StructIO.Struct args, Result<T> result)
            {
                Send(name, args);
                return Receive(name, result);
            }

            private void Send(string name, StructIO.Struct args)
            {
                oprot_.WriteMessageBegin(new TMessage(name, TMessageType.Call, seqid_));
                args.Write(oprot_);
                oprot_.WriteMessageEnd();
                oprot_.Transport.Flush();
            }

            private T Receive<T>(string name, Result<T> result)
            {
                TMessage msg = iprot_.ReadMessageBegin();
                if (msg.Type == TMessageType.Exception)
                {
                    TApplicationException x = TApplicationException.Read(iprot_);
                    iprot_.ReadMessageEnd();
                    throw x;
                }
                result.Read(iprot_);
                iprot_.ReadMessageEnd();
                if (result.__isset.success)
                    return result.Success;
                if (result.__isset.userException)
                    throw result.UserException;
                if (result.__isset.systemException)
                    throw result.SystemException;
                if (result.__isset.notFoundException)
                    throw result.NotFoundException;
                throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, name + " failed: unknown result");
            }
        }

        /// <summary>A call's reply: the success value or one of the exceptions.</summary>
        public class Result<T> : StructIO.Struct
        {
            public T Success;
            public EDAMUserException UserException;
            public EDAMSystemException SystemException;
            public EDAMNotFoundException NotFoundException;
            public Isset __isset;

            public struct Isset
            {
                public bool success, userException, systemException, notFoundException;
            }

            public override void Read(TProtocol iprot)
            {
                __isset = new Isset();
                foreach (string field in StructIO.Read(this, iprot))
                {
                    if (field == "Success") __isset.success = true;
                    if (field == "UserException") __isset.userException = true;
                    if (field == "SystemException") __isset.systemException = true;
                    if (field == "NotFoundException") __isset.notFoundException = true;
                }
            }

            /// <summary>Writes the exception that is set, else the success value.</summary>
            public override void Write(TProtocol oprot)
            {
                bool failed = UserException != null || SystemException != null || NotFoundException != null;
                StructIO.Write(this, oprot, f => failed ? f.Name != "Success" : f.Name == "Success");
            }
        }

        public class createSearch_args : StructIO.Struct { public string AuthenticationToken; public SavedSearch Search; }
        public class createSearch_result : Result<SavedSearch> { }
        public class updateSearch_args : StructIO.Struct { public string AuthenticationToken; public SavedSearch Search; }
        public class updateSearch_result : Result<int> { }
        public class expungeSearch_args : StructIO.Struct { public string AuthenticationToken; public string Guid; }
        public class expungeSearch_result : Result<int> { }
        public class findNotes_args : StructIO.Struct { public string AuthenticationToken; public NoteFilter Filter; public int Offset; public int MaxNotes; }
        public class findNotes_result : Result<NoteList> { }
        public class findNoteOffset_args : StructIO.Struct { public string AuthenticationToken; public NoteFilter Filter; public string Guid; }
        public class findNoteOffset_result : Result<int> { }
        public class findNotesMetadata_args : StructIO.Struct { public string AuthenticationToken; public NoteFilter Filter; public int Offset; public int MaxNotes; public NotesMetadataResultSpec ResultSpec; }
        public class findNotesMetadata_result : Result<NotesMetadataList> { }
        public class findNoteCounts_args : StructIO.Struct { public string AuthenticationToken; public NoteFilter Filter; public bool WithTrash; }
        public class findNoteCounts_result : Result<NoteCollectionCounts> { }
        public class getNote_args : StructIO.Struct { public string AuthenticationToken; public string Guid; public bool WithContent; public bool WithResourcesData; public bool WithResourcesRecognition; public bool WithResourcesAlternateData; }
        public class getNote_result : Result<Note> { }
        public class getNoteContent_args : StructIO.Struct { public string AuthenticationToken; public string Guid; }
        public class getNoteContent_result : Result<string> { }
        public class getNoteSearchText_args : StructIO.Struct { public string AuthenticationToken; public string Guid; public bool NoteOnly; public bool TokenizeForIndexing; }
        public class getNoteSearchText_result : Result<string> { }
        public class getResourceSearchText_args : StructIO.Struct { public string AuthenticationToken; public string Guid; }
        public class getResourceSearchText_result : Result<string> { }
        public class getNoteTagNames_args : StructIO.Struct { public string AuthenticationToken; public string Guid; }
        public class getNoteTagNames_result : Result<List<string>> { }
        public class createNote_args : StructIO.Struct { public string AuthenticationToken; public Note Note; }
        public class createNote_result : Result<Note> { }
        public class updateNote_args : StructIO.Struct { public string AuthenticationToken; public Note Note; }
        public class updateNote_result : Result<Note> { }
        public class deleteNote_args : StructIO.Struct { public string AuthenticationToken; public string Guid; }
        public class deleteNote_result : Result<int> { }
        public class expungeNote_args : StructIO.Struct { public string AuthenticationToken; public string Guid; }
        public class expungeNote_result : Result<int> { }
        public class expungeNotes_args : StructIO.Struct { public string AuthenticationToken; public List<string> NoteGuids; }
        public class expungeNotes_result : Result<int> { }
        public class expungeInactiveNotes_args : StructIO.Struct { public string AuthenticationToken; }
        public class expungeInactiveNotes_result : Result<int> { }
        public class copyNote_args : StructIO.Struct { public string AuthenticationToken; public string NoteGuid; public string ToNotebookGuid; }
        public class copyNote_result : Result<Note> { }
        public class listNoteVersions_args : StructIO.Struct { public string AuthenticationToken; public string NoteGuid; }
        public class listNoteVersions_result : Result<List<NoteVersionId>> { }
        public class listNotebooks_args : StructIO.Struct { public string AuthenticationToken; }
        public class listNotebooks_result : Result<List<Notebook>> { }
        public class createNotebook_args : StructIO.Struct { public string AuthenticationToken; public Notebook Notebook; }
        public class createNotebook_result : Result<Notebook> { }
    }
}

namespace Evernote.EDAM
{
    /// <summary>
    /// Writes and reads a struct's public fields (strings, binaries, bools, integers, enums,
    /// lists, nested structs and exceptions) with Thrift field ids 1, 2, ... in declaration order;
    /// a Result's fields start at 0.
    /// </summary>
    public static class StructIO
    {
        public abstract class Struct
        {
            public virtual void Write(TProtocol oprot)
            {
                StructIO.Write(this, oprot, f => true);
            }

            public virtual void Read(TProtocol iprot)
            {
                StructIO.Read(this, iprot);
            }
        }

        static List<FieldInfo> Fields(System.Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.DeclaringType != typeof(Exception) && !f.Name.StartsWith("__"))
                .OrderBy(f => f.MetadataToken).ToList();
        }

        static short FirstId(System.Type type)
        {
            return (short)(type.IsGenericType || (type.BaseType != null && type.BaseType.IsGenericType) ? 0 : 1);
        }

        public static void Write(object o, TProtocol oprot, Func<FieldInfo, bool> include)
        {
            List<FieldInfo> fields = Fields(o.GetType());
            short first = FirstId(o.GetType());
            oprot.WriteStructBegin(new TStruct(o.GetType().Name));
            for (int i = 0; i < fields.Count; i++)
            {
                object value = fields[i].GetValue(o);
                // Only null values are left out, so ints and bools are always written here;
                // Notebook.DefaultNotebook goes out even when false. Generated Thrift code writes
                // an optional field only when its isset flag is on.
                if (value == null || !include(fields[i]))
                    continue;
                // Field ids here follow declaration order from first, which is 0 for results and 1
                // otherwise. In generated Thrift code each id is fixed by the service's IDL. For
                // example, Note.NotebookGuid goes out as id 4 here, so these bytes match only
                // another StructIO reader.
                oprot.WriteFieldBegin(new TField(fields[i].Name, TypeOf(fields[i].FieldType), (short)(first + i)));
                WriteValue(oprot, fields[i].FieldType, value);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>Fills the fields it finds and returns their names; unknown ones are skipped.</summary>
        public static List<string> Read(object o, TProtocol iprot)
        {
            List<FieldInfo> fields = Fields(o.GetType());
            short first = FirstId(o.GetType());
            List<string> read = new List<string>();
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                    break;
                int index = field.ID - first;
                if (index >= 0 && index < fields.Count && TypeOf(fields[index].FieldType) == field.Type)
                {
                    fields[index].SetValue(o, ReadValue(iprot, fields[index].FieldType));
                    read.Add(fields[index].Name);
                }
                else
                    TProtocolUtil.Skip(iprot, field.Type);
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return read;
        }

        static TType TypeOf(System.Type t)
        {
            if (t == typeof(string) || t == typeof(byte[])) return TType.String;
            if (t == typeof(bool)) return TType.Bool;
            if (t == typeof(int) || t.IsEnum) return TType.I32;
            if (t == typeof(long)) return TType.I64;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return TType.List;
            return TType.Struct;
        }

        static void WriteValue(TProtocol oprot, System.Type t, object value)
        {
            switch (TypeOf(t))
            {
                case TType.String:
                    if (t == typeof(string)) oprot.WriteString((string)value); else oprot.WriteBinary((byte[])value);
                    break;
                case TType.Bool: oprot.WriteBool((bool)value); break;
                case TType.I32: oprot.WriteI32(Convert.ToInt32(value)); break;
                case TType.I64: oprot.WriteI64((long)value); break;
                case TType.List:
                    System.Type element = t.GetGenericArguments()[0];
                    IList list = (IList)value;
                    oprot.WriteListBegin(new TList(TypeOf(element), list.Count));
                    foreach (object item in list)
                        WriteValue(oprot, element, item);
                    oprot.WriteListEnd();
                    break;
                default:
                    Struct s = value as Struct;
                    if (s != null) s.Write(oprot); else Write(value, oprot, f => true);
                    break;
            }
        }

        static object ReadValue(TProtocol iprot, System.Type t)
        {
            switch (TypeOf(t))
            {
                case TType.String:
                    if (t == typeof(string)) return iprot.ReadString();
                    return iprot.ReadBinary();
                case TType.Bool: return iprot.ReadBool();
                case TType.I32: return t.IsEnum ? Enum.ToObject(t, iprot.ReadI32()) : (object)iprot.ReadI32();
                case TType.I64: return iprot.ReadI64();
                case TType.List:
                    System.Type element = t.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(t);
                    TList header = iprot.ReadListBegin();
                    for (int i = 0; i < header.Count; i++)
                        list.Add(ReadValue(iprot, element));
                    iprot.ReadListEnd();
                    return list;
                default:
                    object o = Activator.CreateInstance(t);
                    Read(o, iprot);
                    return o;
            }
        }
    }
}
