// Stand-in for the HessianCSharp library (outside code, served by no registry): serializer registry and the
// Hessian 1 reader/writer, written from what the fragments in Zaltetia.CRM.PlugIns/src and the Com.Zaltetia.Xpro API call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace hessiancsharp.io
{
    public class CSerializationConstants { }

    public abstract class AbstractSerializer
    {
        public abstract void WriteObject(object obj, AbstractHessianOutput abstractHessianOutput);
    }

    public class CDateSerializer
    {
        internal static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static long MakeJavaDate(DateTime date) => (long)(date.ToUniversalTime() - Epoch).TotalMilliseconds;
    }

    /// <summary>Writes an object as a map typed with its class name, one entry per public instance field.</summary>
    public class CObjectSerializer : AbstractSerializer
    {
        private readonly Type m_type;
        public CObjectSerializer(Type type) { m_type = type; }
        public virtual ArrayList GetSerializableFieldList() => new ArrayList(m_type.GetFields(BindingFlags.Public | BindingFlags.Instance));
        public override void WriteObject(object obj, AbstractHessianOutput abstractHessianOutput)
        {
            if (abstractHessianOutput.AddRef(obj)) return;
            abstractHessianOutput.WriteMapBegin(obj.GetType().FullName);
            foreach (FieldInfo f in GetSerializableFieldList())
            {
                abstractHessianOutput.WriteString(f.Name);
                abstractHessianOutput.WriteObject(f.GetValue(obj));
            }
            abstractHessianOutput.WriteMapEnd();
        }
    }

    /// <summary>Custom (de)serializers by .NET type and by wire type name. A name with '[' stands for an array,
    /// whichever of T / T[] it was registered with, so both spellings resolve alike.</summary>
    public class CSerializerFactory
    {
        private readonly Hashtable m_ser = new Hashtable(), m_deser = new Hashtable(), m_names = new Hashtable();
        private static Dictionary<string, Type> s_types;
        private static int s_asmCount;

        public void AddSerializer(Type type, AbstractSerializer serializer) { m_ser[type] = serializer; }
        public void AddDeserializer(Type type, string wireName, AbstractDeserializer deserializer)
        {
            m_deser[type] = deserializer;
            m_names[wireName] = type.IsArray ? type.GetElementType() : type;
        }

        internal AbstractSerializer GetSerializer(Type type) => (AbstractSerializer)m_ser[type];

        internal AbstractDeserializer GetDeserializer(Type type)
        {
            if (type == null) return null;
            Type elem = type.IsArray ? type.GetElementType() : type;
            return (AbstractDeserializer)(m_deser[type] ?? m_deser[elem] ?? (elem.IsClass && elem != typeof(object) ? m_deser[elem.MakeArrayType()] : null));
        }

        internal bool IsRegisteredName(string name) => name != null && m_names.ContainsKey(name);

        /// <summary>Wire name of a type: the registered name if any, else the .NET full name.</summary>
        internal string WireName(Type type)
        {
            foreach (DictionaryEntry e in m_names)
                if ((Type)e.Value == type) return ((string)e.Key).TrimStart('[');
            return type.FullName;
        }

        /// <summary>Type named on the wire: registered names first, then any loaded type by full name, ignoring case
        /// (so "com.zaltetia.xpro.apiservice.core.LoginData" finds Com.Zaltetia.Xpro.Apiservice.Core.LoginData).</summary>
        internal Type TypeOf(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name[0] == '[') return TypeOf(name.Substring(1))?.MakeArrayType();
            Type t = (m_names[name] ?? m_names["[" + name]) as Type ?? Type.GetType(name);
            if (t != null) return t;
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            lock (typeof(CSerializerFactory))
            {
                if (s_types == null || s_asmCount != asms.Length)
                {
                    s_types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    s_asmCount = asms.Length;
                    foreach (Assembly a in asms)
                    {
                        Type[] ts;
                        try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException x) { ts = x.Types; } catch (Exception) { continue; }
                        foreach (Type ty in ts)
                            if (ty?.FullName != null && !s_types.ContainsKey(ty.FullName)) s_types[ty.FullName] = ty;
                    }
                }
                s_types.TryGetValue(name, out t);
                return t;
            }
        }
    }

    /// <summary>Reads Hessian values. The format (binary Hessian, XML Burlap) supplies the tags and payloads; this class
    /// builds null, scalars, lists, maps and typed objects from them (tags: N T F I L D d S s B b V M R r, end z).</summary>
    public abstract class AbstractHessianInput
    {
        private readonly List<object> m_refs = new List<object>();
        public CSerializerFactory SerializerFactory { get; set; }

        protected abstract int Peek();
        protected abstract int Read();
        /// <summary>Payload of a scalar whose tag was just read.</summary>
        protected abstract object ReadScalar(int tag);
        /// <summary>Optional type after a list/map tag (null if none), then optional length (-1 if none).</summary>
        protected abstract string ReadTypeName();
        protected abstract int ReadLength();
        protected abstract int ReadRefIndex();
        /// <summary>Reads a call up to its arguments; returns the method name.</summary>
        public abstract string ReadCall();
        /// <summary>Reads the start of a reply (a fault follows as tag 'f').</summary>
        public abstract void ReadReplyStart();
        /// <summary>Closes a remote reference, where the format has an end for it.</summary>
        protected virtual void ReadRemoteEnd() { }

        public int AddRef(object obj) { m_refs.Add(obj); return m_refs.Count - 1; }
        public object ReadRef() => m_refs[ReadRefIndex()];
        public bool IsEnd() => Peek() == 'z';
        public void ReadEnd() { int t = Read(); if (t != 'z') throw Unexpected(t, "end"); }
        public void ReadListEnd() => ReadEnd();
        public void ReadMapEnd() => ReadEnd();
        public int ReadMapStart() { int t = Read(); if (t == 'M') ReadTypeName(); return t; }
        public bool ReadBoolean() { int t = Read(); if (t != 'T' && t != 'F') throw Unexpected(t, "boolean"); return (bool)ReadScalar(t); }
        public string ReadString()
        {
            int t = Read();
            if (t == 'N') return null;
            if (t != 'S' && t != 's') throw Unexpected(t, "string");
            return (string)ReadScalar(t);
        }
        public object ReadObject() => ReadObject(null);

        /// <summary>Reads a reply value of the expected type; a fault becomes a CHessianException.</summary>
        public object ReadReply(Type expected)
        {
            ReadReplyStart();
            if (Peek() == 'f')
            {
                Read();
                Hashtable fault = ReadEntries(new Hashtable());
                throw new CHessianException((string)fault["message"] ?? (string)fault["code"]) { FaultWrapper = true };
            }
            object value = ReadObject(expected == typeof(void) ? null : expected);
            ReadEnd();
            return value;
        }

        /// <summary>Reads one value as the expected type (null: its natural type).</summary>
        public object ReadObject(Type expected)
        {
            if (expected == typeof(object)) expected = null;
            int tag = Peek();
            switch (tag)
            {
                case 'N': Read(); return null;
                case 'R': Read(); return ReadRef();
                case 'r':
                    {
                        Read(); ReadTypeName();
                        string url = ReadString();
                        ReadRemoteEnd();
                        return expected == null || expected == typeof(string) ? url : new client.CHessianProxyFactory().Create(expected, url);
                    }
                case 'V': return ReadList(expected);
                case 'M': return ReadMap(expected);
            }
            AbstractDeserializer deser = SerializerFactory?.GetDeserializer(expected);
            if (deser != null && !expected.IsArray) return deser.ReadObject(this);
            Read();
            return Convert(ReadScalar(tag), expected);
        }

        private object ReadList(Type expected)
        {
            Read();
            string typeName = ReadTypeName();
            int length = ReadLength();
            int slot = AddRef(null);
            AbstractDeserializer deser = SerializerFactory == null ? null
                : SerializerFactory.IsRegisteredName(typeName) ? SerializerFactory.GetDeserializer(SerializerFactory.TypeOf(typeName))
                : typeName == null && expected != null && expected.IsArray ? SerializerFactory.GetDeserializer(expected) : null;
            if (deser != null && length >= 0) return m_refs[slot] = deser.ReadList(this, length);
            Type elem = expected != null && expected.IsArray ? expected.GetElementType()
                : SerializerFactory?.TypeOf(typeName)?.GetElementType() ?? typeof(object);
            ArrayList items = new ArrayList();
            while (!IsEnd()) items.Add(ReadObject(elem));
            ReadEnd();
            Array array = Array.CreateInstance(elem, items.Count);
            for (int i = 0; i < array.Length; i++) array.SetValue(items[i], i);
            return m_refs[slot] = array;
        }

        private object ReadMap(Type expected)
        {
            Read();
            string typeName = ReadTypeName();
            Type type = expected;
            if (type == null || type.IsAbstract || type.IsInterface)
                type = (SerializerFactory ?? new CSerializerFactory()).TypeOf(typeName);
            if (type != null && type.IsArray) type = type.GetElementType();
            if (type == null || typeof(IDictionary).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.IsPrimitive || type == typeof(string))
            {
                Hashtable map = new Hashtable();
                AddRef(map);
                return ReadEntries(map);
            }
            object obj = Activator.CreateInstance(type, true);
            AddRef(obj);
            while (!IsEnd())
            {
                string key = ReadObject(null) as string;
                FieldInfo f = key == null ? null : type.GetField(key, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = ReadObject(f?.FieldType);
                f?.SetValue(obj, value);
            }
            ReadEnd();
            return obj;
        }

        private Hashtable ReadEntries(Hashtable map)
        {
            while (!IsEnd())
            {
                object key = ReadObject(null);
                map[key ?? ""] = ReadObject(null);
            }
            ReadEnd();
            return map;
        }

        /// <summary>Fits a wire value to the expected type: numbers and enums by conversion, wrappers with a
        /// "value" field (TInteger, TString, ...) by wrapping.</summary>
        private static object Convert(object value, Type type)
        {
            if (value == null || type == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return Enum.ToObject(type, value);
            if (type.IsPrimitive && value is IConvertible) return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            FieldInfo f = type.GetField("value", BindingFlags.Public | BindingFlags.Instance);
            if (f == null || type.IsArray) return value;
            object wrapper = Activator.CreateInstance(type, true);
            f.SetValue(wrapper, Convert(value, f.FieldType));
            return wrapper;
        }

        protected static CHessianException Unexpected(int tag, string wanted) =>
            new CHessianException("expected " + wanted + " but got " + (tag < 0 ? "end of stream" : "'" + (char)tag + "'"));
    }

    /// <summary>Writes Hessian values. The format writes the scalars, list/map frames, calls and replies; this
    /// class chooses them for an object (custom serializer, scalar, byte[], map, list, else typed object).</summary>
    public abstract class AbstractHessianOutput
    {
        private readonly Dictionary<object, int> m_refs = new Dictionary<object, int>(new RefComparer());
        public CSerializerFactory SerializerFactory { get; set; }

        public abstract void WriteNull();
        public abstract void WriteBoolean(bool value);
        public abstract void WriteInt(int value);
        public abstract void WriteLong(long value);
        public abstract void WriteDouble(double value);
        public abstract void WriteUTCDate(long time);
        public abstract void WriteString(string value);
        public abstract void WriteBytes(byte[] value);
        public abstract void WriteListBegin(int length, string type);
        public abstract void WriteListEnd();
        public abstract void WriteMapBegin(string type);
        public abstract void WriteMapEnd();
        public abstract void WriteRef(int index);
        public abstract void StartCall(string method);
        public abstract void CompleteCall();
        public abstract void StartReply();
        public abstract void CompleteReply();
        /// <summary>Writes a fault in place of a reply value (between StartReply and CompleteReply).</summary>
        public abstract void WriteFault(string code, string message);

        /// <summary>True (and a reference written) if the object was written before; else it is recorded.</summary>
        public bool AddRef(object obj)
        {
            if (m_refs.TryGetValue(obj, out int index)) { WriteRef(index); return true; }
            m_refs[obj] = m_refs.Count;
            return false;
        }

        public void WriteObject(object obj)
        {
            AbstractSerializer ser = obj == null ? null : SerializerFactory?.GetSerializer(obj.GetType());
            if (ser != null) { ser.WriteObject(obj, this); return; }
            switch (obj)
            {
                case null: WriteNull(); break;
                case bool b: WriteBoolean(b); break;
                case Enum e: WriteInt(System.Convert.ToInt32(e)); break;
                case int _: case short _: case byte _: case sbyte _: case ushort _: case char _: WriteInt(System.Convert.ToInt32(obj)); break;
                case long _: case uint _: case ulong _: WriteLong(System.Convert.ToInt64(obj)); break;
                case double _: case float _: case decimal _: WriteDouble(System.Convert.ToDouble(obj)); break;
                case DateTime d: WriteUTCDate(CDateSerializer.MakeJavaDate(d)); break;
                case string s: WriteString(s); break;
                case byte[] bytes: WriteBytes(bytes); break;
                case IDictionary _: new CMapSerializer().WriteObject(obj, this); break;
                case ICollection list:
                    if (AddRef(obj)) break;
                    Type elem = obj.GetType().IsArray ? obj.GetType().GetElementType() : typeof(object);
                    WriteListBegin(list.Count, "[" + (SerializerFactory?.WireName(elem) ?? elem.FullName));
                    foreach (object item in list) WriteObject(item);
                    WriteListEnd();
                    break;
                default: new CObjectSerializer(obj.GetType()).WriteObject(obj, this); break;
            }
        }

        private class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }

    /// <summary>Hessian 1 binary input.</summary>
    public class CHessianInput : AbstractHessianInput
    {
        private readonly Stream m_stream;
        private int m_peek = -2;

        public CHessianInput(Stream stream) { m_stream = stream; }

        protected override int Peek() => m_peek != -2 ? m_peek : (m_peek = m_stream.ReadByte());
        protected override int Read() { int t = Peek(); m_peek = -2; return t; }
        private int Byte() { int b = Read(); if (b < 0) throw Unexpected(b, "data"); return b; }
        private int Int32() => (Byte() << 24) | (Byte() << 16) | (Byte() << 8) | Byte();
        private long Int64() => ((long)Int32() << 32) | (uint)Int32();
        private int Int16() => (Byte() << 8) | Byte();

        /// <summary>length (in chars) then the chars as UTF-8, each UTF-16 char on its own.</summary>
        private string Chars()
        {
            int n = Int16();
            StringBuilder sb = new StringBuilder(n);
            for (int i = 0; i < n; i++)
            {
                int b = Byte();
                if (b < 0x80) sb.Append((char)b);
                else if ((b & 0xe0) == 0xc0) sb.Append((char)(((b & 0x1f) << 6) | (Byte() & 0x3f)));
                else sb.Append((char)(((b & 0x0f) << 12) | ((Byte() & 0x3f) << 6) | (Byte() & 0x3f)));
            }
            return sb.ToString();
        }

        protected override object ReadScalar(int tag)
        {
            switch (tag)
            {
                case 'T': return true;
                case 'F': return false;
                case 'I': return Int32();
                case 'L': return Int64();
                case 'D': return BitConverter.Int64BitsToDouble(Int64());
                case 'd': return CDateSerializer.Epoch.AddMilliseconds(Int64()).ToLocalTime();
                case 'S': case 's':
                    {
                        StringBuilder sb = new StringBuilder(Chars());
                        while (tag == 's') { tag = Byte(); if (tag != 's' && tag != 'S') throw Unexpected(tag, "string chunk"); sb.Append(Chars()); }
                        return sb.ToString();
                    }
                case 'B': case 'b':
                    {
                        MemoryStream ms = new MemoryStream();
                        while (true)
                        {
                            int n = Int16();
                            for (int i = 0; i < n; i++) ms.WriteByte((byte)Byte());
                            if (tag == 'B') return ms.ToArray();
                            tag = Byte();
                            if (tag != 'b' && tag != 'B') throw Unexpected(tag, "binary chunk");
                        }
                    }
            }
            throw Unexpected(tag, "value");
        }

        protected override string ReadTypeName() { if (Peek() != 't') return null; Read(); return Chars(); }
        protected override int ReadLength() { if (Peek() != 'l') return -1; Read(); return Int32(); }
        protected override int ReadRefIndex() => Int32();

        public override string ReadCall()
        {
            int t = Read();
            if (t != 'c') throw Unexpected(t, "call");
            Byte(); Byte();
            while (Peek() == 'H') { Read(); Chars(); ReadObject(null); }
            if ((t = Read()) != 'm') throw Unexpected(t, "method");
            return Chars();
        }

        public override void ReadReplyStart()
        {
            int t = Read();
            if (t != 'r') throw Unexpected(t, "reply");
            Byte(); Byte();
            while (Peek() == 'H') { Read(); Chars(); ReadObject(null); }
        }
    }

    /// <summary>Hessian 1 binary output.</summary>
    public class CHessianOutput : AbstractHessianOutput
    {
        private readonly Stream m_stream;
        public CHessianOutput(Stream stream) { m_stream = stream; }

        private void B(int b) => m_stream.WriteByte((byte)b);
        private void Int32(int v) { B(v >> 24); B(v >> 16); B(v >> 8); B(v); }
        private void Int64(long v) { Int32((int)(v >> 32)); Int32((int)v); }
        private void Chars(int tag, string s)
        {
            B(tag); B(s.Length >> 8); B(s.Length);
            foreach (char c in s)
            {
                if (c < 0x80) B(c);
                else if (c < 0x800) { B(0xc0 | (c >> 6)); B(0x80 | (c & 0x3f)); }
                else { B(0xe0 | (c >> 12)); B(0x80 | ((c >> 6) & 0x3f)); B(0x80 | (c & 0x3f)); }
            }
        }

        public override void WriteNull() => B('N');
        public override void WriteBoolean(bool value) => B(value ? 'T' : 'F');
        public override void WriteInt(int value) { B('I'); Int32(value); }
        public override void WriteLong(long value) { B('L'); Int64(value); }
        public override void WriteDouble(double value) { B('D'); Int64(BitConverter.DoubleToInt64Bits(value)); }
        public override void WriteUTCDate(long time) { B('d'); Int64(time); }
        public override void WriteString(string value)
        {
            if (value == null) { WriteNull(); return; }
            int i = 0;
            for (; value.Length - i > 0x8000; i += 0x8000) Chars('s', value.Substring(i, 0x8000));
            Chars('S', value.Substring(i));
        }
        public override void WriteBytes(byte[] value)
        {
            if (value == null) { WriteNull(); return; }
            int i = 0;
            do
            {
                int n = Math.Min(0x8000, value.Length - i);
                B(i + n < value.Length ? 'b' : 'B'); B(n >> 8); B(n);
                m_stream.Write(value, i, n);
                i += n;
            } while (i < value.Length);
        }
        public override void WriteListBegin(int length, string type) { B('V'); if (type != null) Chars('t', type); B('l'); Int32(length); }
        public override void WriteListEnd() => B('z');
        public override void WriteMapBegin(string type) { B('M'); if (type != null) Chars('t', type); }
        public override void WriteMapEnd() => B('z');
        public override void WriteRef(int index) { B('R'); Int32(index); }
        public override void StartCall(string method) { B('c'); B(1); B(0); Chars('m', method); }
        public override void CompleteCall() => B('z');
        public override void StartReply() { B('r'); B(1); B(0); }
        public override void CompleteReply() => B('z');
        public override void WriteFault(string code, string message)
        {
            B('f');
            WriteString("code"); WriteString(code);
            WriteString("message"); WriteString(message);
        }
    }
}
