// Stand-in for the Burlap library (outside code, served by no registry): the XML form of the Hessian model, with
// the proxy factory and method caller that CBurlapProxy / CBurlapProxyStandardImpl use, written from those callers.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using hessiancsharp.client;
using hessiancsharp.io;

namespace burlapcsharp.client
{
    public interface IBurlapProxyStandard { }

    public class CBurlapProxyFactory
    {
        public object Create(Type type, string url) =>
            new CBurlapProxyStandardImpl(type, this, new Uri(url)).GetTransparentProxy();
    }

    public class CBurlapMethodCaller
    {
        private readonly Uri m_uri;
        public CBurlapMethodCaller(CBurlapProxyFactory burlapProxyFactory, Uri uri) { m_uri = uri; }
        public Uri URI => m_uri;
        public static Type[] GetArgTypes(object[] args) => CHessianMethodCaller.GetArgTypes(args);
        public object DoBurlapMethodCall(object[] arrMethodArgs, MethodInfo methodInfo) =>
            CHessianMethodCaller.Post(m_uri, null, null, "text/xml", s => new CBurlapOutput(s), s => new CBurlapInput(s), arrMethodArgs, methodInfo);
    }

    /// <summary>Burlap input: each element is mapped to the Hessian tag of the same meaning, an end element to 'z'.</summary>
    public class CBurlapInput : AbstractHessianInput
    {
        private const string Names = "|null|boolean|int|long|double|date|string|base64|list|map|ref|remote|fault|type|length|method|burlap:call|burlap:reply|";
        private const string Tags = "NTILDdSBVMRrftlmcp";
        private readonly XmlTextReader m_reader;
        private string m_text;
        private bool m_emptyEnd;

        public CBurlapInput(Stream stream) { m_reader = new XmlTextReader(stream) { Namespaces = false }; }

        protected override int Peek()
        {
            if (m_emptyEnd) return 'z';
            while (!m_reader.EOF && (m_reader.ReadState == ReadState.Initial || m_reader.NodeType != XmlNodeType.Element && m_reader.NodeType != XmlNodeType.EndElement))
                m_reader.Read();
            if (m_reader.EOF) return -1;
            if (m_reader.NodeType == XmlNodeType.EndElement) return 'z';
            int i = Names.IndexOf("|" + m_reader.Name + "|", StringComparison.Ordinal);
            if (i < 0) throw new CHessianException("unknown burlap element <" + m_reader.Name + ">");
            return Tags[Names.Substring(0, i).Split('|').Length - 1];
        }

        protected override int Read()
        {
            int tag = Peek();
            if (m_emptyEnd) m_emptyEnd = false;
            else if (tag == 'z' || "VMrfcp".IndexOf((char)tag) >= 0) { m_emptyEnd = tag != 'z' && m_reader.IsEmptyElement; m_reader.Read(); }
            else if (tag >= 0) m_text = m_reader.ReadElementContentAsString();
            return tag;
        }

        protected override object ReadScalar(int tag)
        {
            switch (tag)
            {
                case 'T': return m_text.Trim() == "1";
                case 'I': return int.Parse(m_text, CultureInfo.InvariantCulture);
                case 'L': return long.Parse(m_text, CultureInfo.InvariantCulture);
                case 'D': return double.Parse(m_text, CultureInfo.InvariantCulture);
                case 'd':
                    return DateTime.ParseExact(m_text.Trim(), new[] { "yyyyMMdd'T'HHmmss.fff'Z'", "yyyyMMdd'T'HHmmss'Z'" }, CultureInfo.InvariantCulture,
                                               DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal).ToLocalTime();
                case 'S': return m_text;
                case 'B': return Convert.FromBase64String(m_text);
            }
            throw Unexpected(tag, "value");
        }

        protected override string ReadTypeName() { if (Peek() != 't') return null; Read(); return m_text.Length == 0 ? null : m_text; }
        protected override int ReadLength() { if (Peek() != 'l') return -1; Read(); return m_text.Trim().Length == 0 ? -1 : int.Parse(m_text); }
        protected override int ReadRefIndex() => int.Parse(m_text);
        protected override void ReadRemoteEnd() => ReadEnd();

        public override string ReadCall()
        {
            int t = Read();
            if (t != 'c' || (t = Read()) != 'm') throw Unexpected(t, "call");
            return m_text.Trim();
        }

        public override void ReadReplyStart() { int t = Read(); if (t != 'p') throw Unexpected(t, "reply"); }
    }

    /// <summary>Burlap output: the Hessian values as XML elements.</summary>
    public class CBurlapOutput : AbstractHessianOutput
    {
        private readonly StreamWriter m_writer;
        public CBurlapOutput(Stream stream) { m_writer = new StreamWriter(stream, new UTF8Encoding(false)); }

        private void W(string element, string text) => m_writer.Write("<" + element + ">" + text + "</" + element + ">");
        private static string Escape(string s) => SecurityElement.Escape(s).Replace("\r", "&#xD;");

        public override void WriteNull() => m_writer.Write("<null></null>");
        public override void WriteBoolean(bool value) => W("boolean", value ? "1" : "0");
        public override void WriteInt(int value) => W("int", value.ToString(CultureInfo.InvariantCulture));
        public override void WriteLong(long value) => W("long", value.ToString(CultureInfo.InvariantCulture));
        public override void WriteDouble(double value) => W("double", value.ToString("R", CultureInfo.InvariantCulture));
        public override void WriteUTCDate(long time) =>
            W("date", new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time).ToString("yyyyMMdd'T'HHmmss.fff'Z'", CultureInfo.InvariantCulture));
        public override void WriteString(string value) { if (value == null) WriteNull(); else W("string", Escape(value)); }
        public override void WriteBytes(byte[] value) { if (value == null) WriteNull(); else W("base64", Convert.ToBase64String(value)); }
        public override void WriteListBegin(int length, string type) =>
            m_writer.Write("<list>" + (type == null ? "" : "<type>" + Escape(type) + "</type>") + "<length>" + length + "</length>");
        public override void WriteListEnd() => m_writer.Write("</list>");
        public override void WriteMapBegin(string type) => m_writer.Write("<map>" + (type == null ? "" : "<type>" + Escape(type) + "</type>"));
        public override void WriteMapEnd() => m_writer.Write("</map>");
        public override void WriteRef(int index) => W("ref", index.ToString(CultureInfo.InvariantCulture));
        public override void StartCall(string method) => m_writer.Write("<burlap:call>" + "<method>" + Escape(method) + "</method>");
        public override void CompleteCall() { m_writer.Write("</burlap:call>"); m_writer.Flush(); }
        public override void StartReply() => m_writer.Write("<burlap:reply>");
        public override void CompleteReply() { m_writer.Write("</burlap:reply>"); m_writer.Flush(); }
        public override void WriteFault(string code, string message)
        {
            m_writer.Write("<fault>");
            WriteString("code"); WriteString(code);
            WriteString("message"); WriteString(message);
            m_writer.Write("</fault>");
        }
    }
}
