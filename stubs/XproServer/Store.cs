// Stand-in for the Zaltetia mailing platform server: its state (lists with properties and features, recipient
// attributes, recipients and their values, mailings, links, clicks, bounces, subscription log, users), loaded from
// and saved to a plain XML data file, plus the recipient filter statements. Written from the API's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace XproServer
{
    [XmlRoot("XproData")]
    public class Store
    {
        public const int STRING = 1, INTEGER = 2, DOUBLE = 3, BOOLEAN = 4, DATETIME = 10, DATE = 11, TIME = 12;
        public const int EMAIL = 3, ID = 4, USER = 5, SUBSCRIPTION = 2, SUBSCRIPTION_FEATURE = 10000, MAILING_FEATURE = 10001;

        [XmlAttribute] public int LastId = 1000;
        [XmlElement("User")] public List<XUser> Users = new List<XUser>();
        [XmlElement("List")] public List<XList> Lists = new List<XList>();
        [XmlElement("Attribute")] public List<XAttr> Attributes = new List<XAttr>();
        [XmlElement("Recipient")] public List<XRecipient> Recipients = new List<XRecipient>();
        [XmlElement("Mailing")] public List<XMailing> Mailings = new List<XMailing>();
        [XmlElement("Link")] public List<XLink> Links = new List<XLink>();
        [XmlElement("Click")] public List<XClick> Clicks = new List<XClick>();
        [XmlElement("Bounce")] public List<XBounce> Bounces = new List<XBounce>();
        [XmlElement("LogEntry")] public List<XLog> SubscriptionLog = new List<XLog>();

        [XmlIgnore] public string File;

        public static Store Load(string file)
        {
            Store s;
            using (var r = System.IO.File.OpenRead(file)) s = (Store)new XmlSerializer(typeof(Store)).Deserialize(r);
            s.File = file;
            s.saved = s.Xml();
            if (!s.Attributes.Any(a => a.AttrType == ID)) s.Attributes.Add(new XAttr { Id = s.NewId(), Name = "id", DataType = INTEGER, AttrType = ID });
            if (!s.Attributes.Any(a => a.AttrType == EMAIL)) s.Attributes.Add(new XAttr { Id = s.NewId(), Name = "email", DataType = STRING, AttrType = EMAIL, MaxLength = 255 });
            return s;
        }

        /// <summary>Writes the state back to the data file when it differs from what the file holds.</summary>
        public void Save()
        {
            string xml = Xml();
            if (xml == saved) return;
            System.IO.File.WriteAllText(File + ".tmp", saved = xml);
            if (System.IO.File.Exists(File)) System.IO.File.Delete(File);
            System.IO.File.Move(File + ".tmp", File);
        }
        private string saved;
        private string Xml()
        {
            var ms = new MemoryStream();
            using (var w = XmlWriter.Create(ms, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) })) new XmlSerializer(typeof(Store)).Serialize(w, this);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public int NewId() => ++LastId;
        public XList List(int id) => Lists.FirstOrDefault(l => l.Id == id);
        public XRecipient Recipient(int id) => Recipients.FirstOrDefault(r => r.Id == id);
        public XAttr Attr(int id) => Attributes.FirstOrDefault(a => a.Id == id);
        public XAttr EmailAttr => Attributes.First(a => a.AttrType == EMAIL);
        public XAttr IdAttr => Attributes.First(a => a.AttrType == ID);
        public XAttr AttrByName(string name) => Attributes.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        public XAttr SubscriptionAttr(int listId) => Attributes.FirstOrDefault(a => a.AttrType == SUBSCRIPTION && a.ListId == listId);
        /// <summary>Recipients of a list are those whose subscription attribute of that list is set.</summary>
        public bool InList(XRecipient r, int listId)
        {
            XAttr sub = SubscriptionAttr(listId);
            return sub != null && !string.IsNullOrEmpty(r.Get(sub));
        }

        /// <summary>Enabling the subscription feature gives the list its subscription attribute.</summary>
        public void SetFeature(XList l, int featureId, bool enabled)
        {
            l.Features.Remove(featureId);
            if (enabled) l.Features.Add(featureId);
            if (enabled && featureId == SUBSCRIPTION_FEATURE && SubscriptionAttr(l.Id) == null)
                Attributes.Add(new XAttr { Id = NewId(), Name = "subscription_" + l.Id, DataType = DATETIME, AttrType = SUBSCRIPTION, ListId = l.Id, FeatureId = SUBSCRIPTION_FEATURE });
        }

        /// <summary>1 = the recipient exists, 2 = deleted, 0 = unknown.</summary>
        public int RecipientState(int recipientId) => Recipient(recipientId) != null ? 1 : recipientId > 0 ? 2 : 0;

        public static string Format(DateTime d) => XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind);
        public static DateTime ParseDate(string s) => XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
        public static string Format(object v) => v == null ? null : v is DateTime d ? Format(d) : v is bool b ? (b ? "true" : "false")
            : Convert.ToString(v, CultureInfo.InvariantCulture);
        public static object Parse(int dataType, string s)
        {
            if (string.IsNullOrEmpty(s)) return dataType == STRING ? s : null;
            switch (dataType)
            {
                case INTEGER: return int.Parse(s, CultureInfo.InvariantCulture);
                case DOUBLE: return double.Parse(s, CultureInfo.InvariantCulture);
                case BOOLEAN: return XmlConvert.ToBoolean(s);
                case DATETIME: case DATE: case TIME: return ParseDate(s);
                default: return s;
            }
        }

        /// <summary>Recipients matching a filter statement: conditions joined by AND, each
        /// <c>email|NAME|Column("NAME")</c> followed by <c>= "v"</c>, <c>&lt;&gt; "v"</c>, <c>LIKE "pattern"</c>
        /// (% and _ wildcards), <c>IS_EMPTY</c> or <c>IS_NOT_EMPTY</c>. A bad statement throws FilterException.</summary>
        public Func<XRecipient, bool> Filter(string stmt)
        {
            Func<XRecipient, bool> all = r => true;
            if (string.IsNullOrWhiteSpace(stmt)) return all;
            var tokens = Regex.Matches(stmt, @"\s*(Column\(""(?:[^""\\]|\\.)*""\)|""(?:[^""\\]|\\.)*""|<>|!=|=|[A-Za-z_][A-Za-z0-9_\-]*|\S)")
                .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            int i = 0;
            string Next(string what) => i < tokens.Count ? tokens[i++] : throw new FilterException("filter statement ends where " + what + " was expected");
            string Unquote(string t) => Regex.Replace(t.Substring(1, t.Length - 2), @"\\(.)", "$1");
            while (true)
            {
                string operand = Next("an attribute");
                string name = operand.StartsWith("Column(\"") ? Unquote(operand.Substring(7, operand.Length - 8)) : operand;
                XAttr attr = operand.StartsWith("\"") ? null : AttrByName(name);
                if (attr == null) throw new FilterException("unknown attribute: " + name);
                string op = Next("an operator").ToUpperInvariant();
                Func<string, bool> test;
                if (op == "IS_EMPTY") test = v => string.IsNullOrEmpty(v);
                else if (op == "IS_NOT_EMPTY") test = v => !string.IsNullOrEmpty(v);
                else
                {
                    string lit = Next("a value");
                    if (!lit.StartsWith("\"")) throw new FilterException("a quoted value was expected after " + op + ", found: " + lit);
                    string val = Unquote(lit);
                    if (op == "=") test = v => string.Equals(v ?? "", val, StringComparison.OrdinalIgnoreCase);
                    else if (op == "<>" || op == "!=") test = v => !string.Equals(v ?? "", val, StringComparison.OrdinalIgnoreCase);
                    else if (op == "LIKE")
                    {
                        var rx = new Regex("^" + Regex.Escape(val).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        test = v => v != null && rx.IsMatch(v);
                    }
                    else throw new FilterException("unknown operator: " + op);
                }
                Func<XRecipient, bool> prev = all, cond = r => test(r.Get(attr));
                all = r => prev(r) && cond(r);
                if (i == tokens.Count) return all;
                if (!Next("AND").Equals("AND", StringComparison.OrdinalIgnoreCase)) throw new FilterException("AND expected at: " + tokens[i - 1]);
            }
        }
    }

    public class FilterException : Exception { public FilterException(string msg) : base(msg) { } }

    public class XUser { [XmlAttribute] public string Name, Password; }

    public class XList
    {
        [XmlAttribute] public int Id, Type = 1;
        [XmlAttribute] public string Name;
        [XmlAttribute] public DateTime Created;
        public string Description;
        [XmlElement("Feature")] public List<int> Features = new List<int>();
        [XmlElement("Property")] public List<XProp> Properties = new List<XProp>();
    }

    public class XProp { [XmlAttribute] public int Id; [XmlAttribute] public string Name; [XmlText] public string Value; }

    public class XAttr
    {
        [XmlAttribute] public int Id, DataType, AttrType = Store.USER, MaxLength, ListId, FeatureId;
        [XmlAttribute] public string Name;
    }

    /// <summary>A recipient; its values are kept as text, keyed by attribute name.</summary>
    public class XRecipient
    {
        [XmlAttribute] public int Id;
        [XmlElement("Value")] public List<XProp> Values = new List<XProp>();
        public string Get(XAttr a) => a.AttrType == Store.ID ? Id.ToString() : Values.FirstOrDefault(v => string.Equals(v.Name, a.Name, StringComparison.OrdinalIgnoreCase))?.Value;
        public object GetTyped(XAttr a) => Store.Parse(a.DataType, Get(a));
        public void Set(XAttr a, object value)
        {
            Values.RemoveAll(v => string.Equals(v.Name, a.Name, StringComparison.OrdinalIgnoreCase));
            if (value != null) Values.Add(new XProp { Name = a.Name, Value = Store.Format(value) });
        }
    }

    public class XMailing
    {
        [XmlAttribute] public int Id, ListId, State = 1, ContentType;
        [XmlAttribute] public string Name, Subject;
        [XmlAttribute] public DateTime Created, Modified, Sent;
        [XmlIgnore] public bool SentSpecified;
        public string PlainText, HtmlText;
    }

    public class XLink { [XmlAttribute] public int Id, MailingId, Type; [XmlAttribute] public string Name, Url; }
    public class XClick { [XmlAttribute] public int Id, LinkId, RecipientId; [XmlAttribute] public DateTime Date; [XmlAttribute] public string RemoteHost, UserAgent; }
    public class XBounce { [XmlAttribute] public int Id, RecipientId, ListId, MailingId, Category; [XmlAttribute] public DateTime Date; [XmlAttribute] public string Sender, Email; }
    public class XLog { [XmlAttribute] public int Id, Type, ListId, RecipientId; [XmlAttribute] public DateTime Date; [XmlAttribute] public string Email, Message; }
}
