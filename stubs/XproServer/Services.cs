// Stand-in for the Zaltetia mailing platform server: one class per remote service, each public method named and typed
// like the API's proxy method it answers (Com.Zaltetia.Xpro.Apiservice.*.*ServiceSoap). Only the operations the API
// sends on the connector's paths are answered; they work on the Store. Written from the API's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice;
using Bounce = Com.Zaltetia.Xpro.Apiservice.Bounce;
using Core = Com.Zaltetia.Xpro.Apiservice.Core;
using DataAccess = Com.Zaltetia.Xpro.Apiservice.DataAccess;
using List = Com.Zaltetia.Xpro.Apiservice.List;
using Mailing5 = Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Property = Com.Zaltetia.Xpro.Apiservice.Property;
using Recipient = Com.Zaltetia.Xpro.Apiservice.Recipient;
using Reporting = Com.Zaltetia.Xpro.Apiservice.Reporting;

namespace XproServer
{
    /// <summary>The platform: its stored state, the open sessions and the remote references (row sets, contexts,
    /// renderers, report tickets, streams) the sessions hold.</summary>
    public class Platform
    {
        public readonly Store Store;
        public readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();
        public readonly Dictionary<string, KeyValuePair<string, object>> Refs = new Dictionary<string, KeyValuePair<string, object>>();
        private int nextRef;
        public Platform(Store store) { Store = store; }
        public string AddRef(string sid, object o) { string id = "ref" + ++nextRef; Refs[id] = new KeyValuePair<string, object>(sid, o); return id; }
        public void Release(IEnumerable<string> ids) { foreach (string id in ids ?? new string[0]) Refs.Remove(id ?? ""); }
    }

    /// <summary>A recipient context: the attribute layout a client got from fetchRecipientContext.</summary>
    public class Ctx { public List<XAttr> Attrs; public XAttr Id; }
    public class Rows<T> { public Ctx Ctx; public List<T> Items; public List<XAttr> Cols; }
    public class Ticket { public int ListId, MailingId, Format; public byte[] Pdf; public DateTime Created; }

    public abstract class ServiceBase
    {
        protected const int CHUNK = 10;
        private static readonly int[] Types = { Store.STRING, Store.BOOLEAN, Store.INTEGER, Store.DOUBLE, Store.DATE, Store.TIME, Store.DATETIME };
        private static readonly string[] Fields = { "stringData", "booleanData", "integerData", "doubleData", "dateData", "timeData", "datetimeData" };
        private static readonly Type[] Elems = { typeof(TString), typeof(TBoolean), typeof(TInteger), typeof(TDouble), typeof(TDate), typeof(TTime), typeof(TDatetime) };
        protected readonly Platform P;
        protected Store S => P.Store;
        protected ServiceBase(Platform p) { P = p; }

        protected void Check(string sid)
        {
            if (sid == null || !P.Sessions.ContainsKey(sid))
                throw new Exception("java.rmi.RemoteException: SECURITY_EXCEPTION java.lang.SecurityException: invalid or expired session");
        }
        protected void Check(SessionCxt sc) { Check(sc?.sid); P.Release(sc.relRefIds); }
        protected T Ref<T>(string sid, string id) where T : class =>
            id != null && P.Refs.TryGetValue(id, out var r) && r.Key == sid && r.Value is T t ? t : throw new Exception("remote reference unknown or released: " + id);

        protected static TString TS(string s) => s == null ? null : new TString(s);
        protected static TDatetime TD(DateTime d) => new TDatetime(d);
        protected static T[] Chunk<S, T>(List<S> items, int index, int direction, Func<S, T> f) =>
            (direction < 0 ? items.Skip(Math.Max(0, index - CHUNK + 1)).Take(Math.Min(index + 1, CHUNK)) : items.Skip(Math.Max(0, index)).Take(CHUNK)).Select(f).ToArray();

        protected static int Slot(int dataType) => Array.IndexOf(Types, dataType) is int i && i >= 0 ? i : throw new Exception("illegal datatype " + dataType);
        protected static object Wrap(int dataType, object v)
        {
            if (v == null) return null;
            switch (dataType)
            {
                case Store.STRING: return new TString((string)v);
                case Store.BOOLEAN: return new TBoolean((bool)v);
                case Store.INTEGER: return new TInteger((int)v);
                case Store.DOUBLE: return new TDouble((double)v);
                case Store.DATE: return new TDate((DateTime)v);
                case Store.TIME: return new TTime((DateTime)v);
                default: return new TDatetime((DateTime)v);
            }
        }
        protected static object Unwrap(object t) => t?.GetType().GetField("value").GetValue(t);
        /// <summary>Index of each column in the typed array of its data type.</summary>
        protected static int[] TypedIndices(IList<XAttr> cols)
        {
            int[] counts = new int[Types.Length];
            return cols.Select(c => counts[Slot(c.DataType)]++).ToArray();
        }
        /// <summary>Sets the seven typed arrays (stringData … datetimeData) of a DTO to the recipient's values of the columns.</summary>
        protected static T Fill<T>(T dto, IList<XAttr> cols, XRecipient r)
        {
            List<object>[] lists = Types.Select(_ => new List<object>()).ToArray();
            foreach (XAttr c in cols) lists[Slot(c.DataType)].Add(r == null ? null : Wrap(c.DataType, r.GetTyped(c)));
            for (int k = 0; k < Types.Length; k++)
            {
                Array a = Array.CreateInstance(Elems[k], lists[k].Count);
                for (int i = 0; i < a.Length; i++) a.SetValue(lists[k][i], i);
                typeof(T).GetField(Fields[k]).SetValue(dto, a);
            }
            return dto;
        }
        /// <summary>A value from the typed array of a DTO (…Data field) for the given data type.</summary>
        protected static object Typed(object dto, int dataType, int index) =>
            Unwrap(((IList)dto.GetType().GetField(Fields[Slot(dataType)]).GetValue(dto))[index]);

        protected Ctx NewCtx() => new Ctx { Attrs = S.Attributes.Where(a => a.AttrType != Store.ID).ToList(), Id = S.IdAttr };
        protected List<XAttr> Columns(string sid, string recCtxRefId, int[] attrs)
        {
            if (attrs == null || attrs.Length == 0) return new List<XAttr>();
            Ctx c = Ref<Ctx>(sid, recCtxRefId);
            return attrs.Select(id => c.Attrs.Concat(new[] { c.Id }).FirstOrDefault(a => a.Id == id) ?? throw new Exception("attribute not in recipient context: " + id)).ToList();
        }
        protected static bool After(DateTime d, TDatetime t) => t == null || d.ToUniversalTime() > t.value.ToUniversalTime();
        protected static bool Flag(TBoolean[] flags, int index) => flags == null || (index < flags.Length && flags[index] != null && flags[index].value);
    }

    public class CoreService : ServiceBase
    {
        public CoreService(Platform p) : base(p) { }

        public Core.LoginData login(string username, string password, string apiVersion)
        {
            if (!S.Users.Any(u => u.Name == username && u.Password == password))
                return new Core.LoginData { excDesc = new Core.ExceptionDesc { type = 1001, msg = "illegal username or password" } };
            string sid = Guid.NewGuid().ToString("N");
            P.Sessions[sid] = username;
            return new Core.LoginData
            {
                sessionId = sid,
                propKeys = new[] { "api.session.maxReleasedRefs", "api.session.heartbeat", "api.batchChannel.chunkSize" },
                propValues = new[] { new TInteger(50), new TInteger(60), new TInteger(500) }
            };
        }

        /// <summary>Never faults: the client sends it from a timer thread that a fault would kill.</summary>
        public void releaseRef(string sid, string[] releasedRefIds)
        {
            try { P.Release(releasedRefIds); } catch (Exception) { }
        }

        public void logout(string sid)
        {
            P.Sessions.Remove(sid ?? "");
            P.Release(P.Refs.Where(r => r.Value.Key == sid).Select(r => r.Key).ToList());
        }

        public Core.ServerTimeDTO getServerTime(string sid)
        {
            Check(sid);
            DateTime now = DateTime.Now;
            TimeZoneInfo tz = TimeZoneInfo.Local;
            return new Core.ServerTimeDTO { dateTime = TD(now), gmtOffset = (int)tz.BaseUtcOffset.TotalMilliseconds,
                dstOffset = (int)(tz.GetUtcOffset(now) - tz.BaseUtcOffset).TotalMilliseconds, timeZone = tz.Id };
        }

        public Core.IntHolder createAttribute(string sid, string attrName, int dataType, int maxStringLenth)
        {
            Check(sid);
            if (string.IsNullOrWhiteSpace(attrName) || S.AttrByName(attrName) != null)
                return new Core.IntHolder { excDesc = new Core.ExceptionDesc { type = 1, msg = "attribute name missing or already used: " + attrName } };
            if (Array.IndexOf(new[] { Store.STRING, Store.INTEGER, Store.DOUBLE, Store.BOOLEAN, Store.DATETIME, Store.DATE, Store.TIME }, dataType) < 0)
                return new Core.IntHolder { excDesc = new Core.ExceptionDesc { type = 2, msg = "illegal data type: " + dataType } };
            XAttr a = new XAttr { Id = S.NewId(), Name = attrName, DataType = dataType, MaxLength = dataType == Store.STRING ? maxStringLenth : 0 };
            S.Attributes.Add(a);
            return new Core.IntHolder { value = a.Id };
        }

        public Core.BoolHolder setFeatureEnabled(string sid, int listContextId, int featureId, bool enabled)
        {
            Check(sid);
            XList l = S.List(listContextId);
            if (l == null) return new Core.BoolHolder { excDesc = new Core.ExceptionDesc { type = 1, msg = "list not found: " + listContextId } };
            S.SetFeature(l, featureId, enabled);
            return new Core.BoolHolder { value = true };
        }

        public Core.SubscriptionEntryRowSetData selectSubscriptionLogEntries(SessionCxt sc, int listId, TDatetime startDate, TDatetime endDate, string recCtxRefId, int[] attrs)
        {
            Check(sc);
            var rows = new Rows<XLog>
            {
                Cols = Columns(sc.sid, recCtxRefId, attrs),
                Items = S.SubscriptionLog.Where(e => (listId == 0 || e.ListId == listId) && After(e.Date, startDate) && (endDate == null || !After(e.Date, endDate)))
                    .OrderBy(e => e.Date).ToList()
            };
            return new Core.SubscriptionEntryRowSetData { remoteRefId = P.AddRef(sc.sid, rows), rowCount = rows.Items.Count, typedIndices = TypedIndices(rows.Cols),
                data = Chunk(rows.Items, 0, 1, e => Entry(e, rows.Cols)) };
        }

        public Core.SubscriptionEntryDTO[] fetchSubscriptionLog(SessionCxt sc, string remoteRefId, int index, int direction)
        {
            Check(sc);
            var rows = Ref<Rows<XLog>>(sc.sid, remoteRefId);
            return Chunk(rows.Items, index, direction, e => Entry(e, rows.Cols));
        }

        private Core.SubscriptionEntryDTO Entry(XLog e, List<XAttr> cols) => Fill(new Core.SubscriptionEntryDTO
        {
            entryId = e.Id, type = e.Type, listId = e.ListId, logMsg = e.Message, email = e.Email, logDate = TD(e.Date),
            recipientId = e.RecipientId, recipientState = S.RecipientState(e.RecipientId)
        }, cols, S.Recipient(e.RecipientId));

        public Core.ByteReadResult readInputStream(string sid, string remoteRefId)
        {
            Check(sid);
            MemoryStream s = Ref<MemoryStream>(sid, remoteRefId);
            byte[] b = new byte[8192];
            int n = s.Read(b, 0, b.Length);
            if (n == 0) P.Release(new[] { remoteRefId });
            return new Core.ByteReadResult { b = b.Take(n).ToArray(), closed = n == 0 };
        }

        public Core.VoidHolder closeInputStream(string sid, string remoteRefId)
        {
            Check(sid);
            Ref<MemoryStream>(sid, remoteRefId);
            P.Release(new[] { remoteRefId });
            return new Core.VoidHolder();
        }

    }

    public class ListService : ServiceBase
    {
        public ListService(Platform p) : base(p) { }

        public List.ListData get(string sid, int id) { Check(sid); return Data(S.List(id)); }

        public List.ListData findByName(string sid, string name) { Check(sid); return Data(S.Lists.FirstOrDefault(l => l.Name == name)); }

        /// <summary>Creates the list when updData.id is 0, else changes the fields whose flag is set (indices as in
        /// ListContextAttribute: 1 name, 2 description). List names are unique.</summary>
        public List.ListDataHolder update(string sid, List.ListData updData, TBoolean[] changeFlags)
        {
            Check(sid);
            XList l = updData.id == 0 ? new XList { Id = 0, Type = updData.listType == 0 ? 1 : updData.listType, Created = DateTime.Now } : S.List(updData.id);
            if (l == null) return Error(2, "list not found: " + updData.id);
            bool isNew = l.Id == 0;
            string name = isNew || Flag(changeFlags, 1) ? updData.name : l.Name;
            if (string.IsNullOrWhiteSpace(name)) return Error(1, "list name missing");
            if (S.Lists.Any(o => o.Name == name && o != l)) return Error(1, "list name already used: " + name);
            l.Name = name;
            if (isNew || Flag(changeFlags, 2)) l.Description = updData.description?.value;
            if (isNew)
            {
                l.Id = S.NewId();
                foreach (string p in new[] { "sender-address", "reply-address" }) l.Properties.Add(new XProp { Id = S.NewId(), Name = p });
                S.Lists.Add(l);
            }
            return new List.ListDataHolder { value = Data(l) };
        }

        public List.FeatureResult setFeatureEnabled(string sid, int listContextId, int featureId, bool enabled)
        {
            Check(sid);
            XList l = S.List(listContextId);
            if (l == null) return new List.FeatureResult { excDesc = new List.ExceptionDesc { type = 2, msg = "list not found: " + listContextId } };
            S.SetFeature(l, featureId, enabled);
            return new List.FeatureResult { listData = Data(l), result = true };
        }

        private static List.ListDataHolder Error(int type, string msg) => new List.ListDataHolder { excDesc = new List.ExceptionDesc { type = type, msg = msg } };

        private static List.ListData Data(XList l)
        {
            if (l == null) return null;
            int[] ids = Enumerable.Range(10000, 10).Union(l.Features).ToArray();
            return new List.ListData
            {
                id = l.Id, listType = l.Type, name = l.Name, description = TS(l.Description), creationDatetime = TD(l.Created),
                featureIds = ids.Select(i => new TInteger(i)).ToArray(), featureEnabled = ids.Select(i => new TBoolean(l.Features.Contains(i))).ToArray()
            };
        }
    }

    public class PropertyService : ServiceBase
    {
        public PropertyService(Platform p) : base(p) { }

        public Property.PropertyData findByName(string sid, int listId, string name)
        {
            Check(sid);
            XProp p = S.List(listId)?.Properties.FirstOrDefault(x => x.Name == name);
            return p == null ? null : new Property.PropertyData { id = p.Id, name = p.Name, value = TS(p.Value) };
        }

        /// <summary>Sets the value when its flag (PropertyAttribute.VALUE = 1) is set.</summary>
        public Property.PropertyDataHolder update(string sid, int listId, Property.PropertyData updData, TBoolean[] changeFlags)
        {
            Check(sid);
            XProp p = S.List(listId)?.Properties.FirstOrDefault(x => x.Id == updData.id);
            if (p == null) return new Property.PropertyDataHolder { excDesc = new Property.ExceptionDesc { type = 2, msg = "property not found: " + updData.id } };
            if (Flag(changeFlags, 1)) p.Value = updData.value?.value;
            return new Property.PropertyDataHolder { value = new Property.PropertyData { id = p.Id, name = p.Name, value = TS(p.Value) } };
        }
    }

    public class RecipientService : ServiceBase
    {
        public RecipientService(Platform p) : base(p) { }

        public Recipient.RecipientContextData fetchRecipientContext(string sid)
        {
            Check(sid);
            Ctx c = NewCtx();
            Recipient.RecipientContextData d = new Recipient.RecipientContextData
            {
                remoteRefId = P.AddRef(sid, c), keyUnique = true, keyAttrId = S.EmailAttr.Id, emailAttrId = S.EmailAttr.Id, idAttrId = c.Id.Id,
                stringAttrCount = Count(c, Store.STRING), booleanAttrCount = Count(c, Store.BOOLEAN), integerAttrCount = Count(c, Store.INTEGER),
                doubleAttrCount = Count(c, Store.DOUBLE), dateAttrCount = Count(c, Store.DATE), timeAttrCount = Count(c, Store.TIME), datetimeAttrCount = Count(c, Store.DATETIME)
            };
            d.attrData = AttrData(c, 0);
            return d;
        }

        public Recipient.AttrData[] fetchAttributes(string sid, string remoteRefId, int beginIndex) { Check(sid); return AttrData(Ref<Ctx>(sid, remoteRefId), beginIndex); }

        private static int Count(Ctx c, int type) => c.Attrs.Count(a => a.DataType == type);

        private static Recipient.AttrData[] AttrData(Ctx c, int beginIndex)
        {
            int[] typed = TypedIndices(c.Attrs);
            return c.Attrs.Concat(new[] { c.Id }).Select((a, i) => new Recipient.AttrData
            {
                id = a.Id, name = a.Name, dataType = a.DataType, maxStringLength = a.MaxLength, attrType = a.AttrType, listContextId = a.ListId,
                featureId = a.FeatureId, arrayIndex = i, typeArrayIndex = i < typed.Length ? typed[i] : -2
            }).Skip(beginIndex).ToArray();
        }

        /// <summary>Selects the recipients of a list (0 = all) that match the filter statement; a bad statement is
        /// answered with selectExcDesc.</summary>
        public Recipient.RowSetData find1(string sid, string remoteRefId, int listContextId, int filterId, string filter, int orderAttrId, int orderType)
        {
            Check(sid);
            Ctx c = Ref<Ctx>(sid, remoteRefId);
            Func<XRecipient, bool> match;
            try { match = S.Filter(filter); }
            catch (FilterException x) { return new Recipient.RowSetData { selectExcDesc = new Recipient.SelectExcDesc { type = 1, msg = x.Message } }; }
            if (listContextId != 0 && S.List(listContextId) == null)
                return new Recipient.RowSetData { selectExcDesc = new Recipient.SelectExcDesc { type = 2, msg = "list not found: " + listContextId } };
            IEnumerable<XRecipient> found = S.Recipients.Where(r => (listContextId == 0 || S.InList(r, listContextId)) && match(r));
            XAttr order = orderAttrId == 0 ? c.Id : S.Attr(orderAttrId) ?? c.Id;
            found = orderType == (int)Order.DESC ? found.OrderByDescending(r => r.GetTyped(order)) : found.OrderBy(r => r.GetTyped(order));
            var rows = new Rows<int> { Ctx = c, Items = found.Select(r => r.Id).ToList() };
            return new Recipient.RowSetData { remoteRefId = P.AddRef(sid, rows), rowCount = rows.Items.Count, data = Chunk(rows.Items, 0, 1, id => Data(c, id)) };
        }

        public Recipient.RecipientData[] fetchRecipients(string sid, string remoteRefId, int index, int direction)
        {
            Check(sid);
            var rows = Ref<Rows<int>>(sid, remoteRefId);
            return Chunk(rows.Items, index, direction, id => Data(rows.Ctx, id));
        }

        private Recipient.RecipientData Data(Ctx c, int id)
        {
            XRecipient r = S.Recipient(id);
            return r == null ? null : Fill(new Recipient.RecipientData { id = r.Id }, c.Attrs, r);
        }

        /// <summary>Writes the changed attributes of one recipient (id 0 inserts a new one into the row set).</summary>
        public Recipient.RecipientDataHolder updateRecipient(string sid, string remoteRefId, Recipient.RecipientUpdate ru)
        {
            Check(sid);
            var rows = Ref<Rows<int>>(sid, remoteRefId);
            XRecipient r = ru.id == 0 ? new XRecipient() : S.Recipient(ru.id);
            if (r == null) return UpdError(101, 0, "recipient not found: " + ru.id);
            var values = new Dictionary<XAttr, object>();
            for (int k = 0; k < (ru.attrIndices?.Length ?? 0); k++)
            {
                XAttr a = rows.Ctx.Attrs[ru.attrIndices[k].value];
                values[a] = Typed(ru, a.DataType, ru.typeArrayIndices[k].value);
            }
            string err = Validate(r, values, out int type, out int source);
            if (err != null) return UpdError(type, source, err);
            if (r.Id == 0)
            {
                r.Id = S.NewId();
                S.Recipients.Add(r);
                rows.Items.Add(r.Id);
            }
            foreach (var v in values) r.Set(v.Key, v.Value);
            return new Recipient.RecipientDataHolder { value = Data(rows.Ctx, r.Id) };
        }

        private static Recipient.RecipientDataHolder UpdError(int type, int source, string msg) =>
            new Recipient.RecipientDataHolder { updExcDesc = new Recipient.UpdExcDesc { type = type, source = source, msg = msg } };

        /// <summary>102 illegal value (string longer than the attribute allows), 103 duplicate key (email).</summary>
        private string Validate(XRecipient r, Dictionary<XAttr, object> values, out int type, out int source)
        {
            type = source = 0;
            foreach (var v in values)
                if (v.Value is string s && v.Key.MaxLength > 0 && s.Length > v.Key.MaxLength)
                {
                    type = 102; source = v.Key.Id;
                    return "value too long for " + v.Key.Name + " (max " + v.Key.MaxLength + ")";
                }
            if (values.TryGetValue(S.EmailAttr, out object email) && !string.IsNullOrEmpty(email as string)
                && S.Recipients.Any(o => o != r && string.Equals(o.Get(S.EmailAttr), (string)email, StringComparison.OrdinalIgnoreCase)))
            {
                type = 103; source = S.EmailAttr.Id;
                return "duplicate key: " + email;
            }
            return null;
        }

        /// <summary>Sets one attribute of every recipient of the row set (null clears it, e.g. a list subscription).</summary>
        public bool setAttributeValue1(string sid, string remoteRefId, Recipient.AttrUpdate attrUpd)
        {
            Check(sid);
            var rows = Ref<Rows<int>>(sid, remoteRefId);
            XAttr a = rows.Ctx.Attrs.FirstOrDefault(x => x.Id == attrUpd.id) ?? throw new Exception("attribute not updatable: " + attrUpd.id);
            object v = Unwrap(typeof(Recipient.AttrUpdate).GetField(new[] { "stringData", "booleanData", "integerData", "doubleData", "dateData", "timeData", "datetimeData" }[Slot(a.DataType)]).GetValue(attrUpd));
            foreach (XRecipient r in rows.Items.Select(S.Recipient).Where(r => r != null)) r.Set(a, v);
            return true;
        }

        /// <summary>Runs the batch channel's commands (1 select, 2 create, 3 create or select, 4 write, 5 write if null,
        /// 6 subscribe if null, 7 unsubscribe, 10 remove), each with an attribute and the next value of its type; answers
        /// one code per command: the recipient id, -100 committed, -102 illegal value, -104 duplicate key, -105 not found.</summary>
        public TInteger[] batch(string sid, string remoteRefId, Recipient.BatchUpdData data)
        {
            Check(sid);
            Ctx c = Ref<Ctx>(sid, remoteRefId);
            int[] next = new int[7];
            XRecipient cur = null;
            var result = new List<TInteger>();
            for (int i = 0; i < (data.cmdData?.Length ?? 0); i++)
            {
                XAttr a = c.Attrs.Concat(new[] { c.Id }).FirstOrDefault(x => x.Id == data.attrIdData[i].value) ?? throw new Exception("unknown attribute: " + data.attrIdData[i].value);
                object v = Typed(data, a.DataType, next[Slot(a.DataType)]++);
                int cmd = data.cmdData[i].value, code = -100;
                XRecipient found = cmd <= 3 || cmd == 10 ? S.Recipients.FirstOrDefault(r => v != null && string.Equals(r.Get(a), Store.Format(v), StringComparison.OrdinalIgnoreCase)) : null;
                switch (cmd)
                {
                    case 1: cur = found; code = found?.Id ?? -105; break;
                    case 2: case 3:
                        if (found != null) { cur = cmd == 3 ? found : null; code = cmd == 3 ? found.Id : -104; break; }
                        cur = new XRecipient { Id = S.NewId() };
                        if (Validate(cur, new Dictionary<XAttr, object> { { a, v } }, out _, out _) != null) { cur = null; code = -102; break; }
                        cur.Set(a, v);
                        S.Recipients.Add(cur);
                        code = cur.Id;
                        break;
                    case 4: case 5: case 6: case 7:
                        if (cur == null) { code = -105; break; }
                        if ((cmd == 5 || cmd == 6) && !string.IsNullOrEmpty(cur.Get(a))) break;
                        object value = cmd == 7 ? null : v;
                        if (Validate(cur, new Dictionary<XAttr, object> { { a, value } }, out int type, out _) != null) { code = type == 103 ? -104 : -102; break; }
                        cur.Set(a, value);
                        break;
                    case 10:
                        if (found == null) code = -105; else S.Recipients.Remove(found);
                        cur = null;
                        break;
                    default: throw new Exception("unknown batch command: " + cmd);
                }
                result.Add(new TInteger(code));
            }
            return result.ToArray();
        }
    }

    public class Mailing5Service : ServiceBase
    {
        public Mailing5Service(Platform p) : base(p) { }

        /// <summary>The mailings of a list whose state has a bit of stateFilter, ordered by orderAttribute (MailingAttribute:
        /// 3 subject, 15 modification, 17/18 sent, 19 name; -1 = modification) and orderType (1 ascending, else descending).</summary>
        public Mailing5.ResultSetData select(SessionCxt sc, int listId, int stateFilter, int orderAttribute, int orderType)
        {
            Check(sc);
            IEnumerable<XMailing> ms = S.Mailings.Where(m => m.ListId == listId && (m.State & stateFilter) != 0);
            Func<XMailing, object> key = orderAttribute == 3 ? m => m.Subject : orderAttribute == 19 ? m => m.Name
                : orderAttribute == 17 || orderAttribute == 18 ? m => m.SentSpecified ? m.Sent : DateTime.MaxValue : (Func<XMailing, object>)(m => m.Modified);
            List<XMailing> items = (orderType == 1 ? ms.OrderBy(key) : ms.OrderByDescending(key)).ToList();
            return new Mailing5.ResultSetData { remoteRefId = P.AddRef(sc.sid, items), size = items.Count, data = Chunk(items, 0, 1, Data) };
        }

        public Mailing5.MailingData[] fetchBOs(SessionCxt sc, string remoteRefId, int index, int direction)
        {
            Check(sc);
            return Chunk(Ref<List<XMailing>>(sc.sid, remoteRefId), index, direction, Data);
        }

        /// <summary>Creates a draft mailing when updData.id is 0, else changes the flagged fields (MailingAttribute:
        /// 3 subject, 4 plain text, 5 HTML text, 19 name) of a mailing that is not being sent or sent.</summary>
        public Mailing5.MailingDataHolder update(SessionCxt sc, Mailing5.MailingData updData, TBoolean[] changeFlags)
        {
            Check(sc);
            XMailing m = updData.id == 0 ? new XMailing { ListId = updData.listContextId, Created = DateTime.Now } : S.Mailings.FirstOrDefault(x => x.Id == updData.id);
            if (m == null || S.List(m.ListId) == null)
                return new Mailing5.MailingDataHolder { updExcDesc = new Mailing5.UpdExcDesc { type = 101, msg = m == null ? "mailing not found: " + updData.id : "list not found: " + m.ListId } };
            if ((m.State & (16 | 64)) != 0)
                return new Mailing5.MailingDataHolder { mailingExcDesc = new Mailing5.MailingExcDesc { type = 1, currentState = m.State,
                    legalState = new[] { 1, 2, 4, 8, 32 }.Select(s => new TInteger(s)).ToArray(), msg = "the mailing is " + (m.State == 64 ? "sent" : "being sent") } };
            bool isNew = m.Id == 0;
            if (isNew || Flag(changeFlags, 19)) m.Name = updData.name?.value;
            if (isNew || Flag(changeFlags, 3)) m.Subject = updData.subject?.value;
            if (isNew || Flag(changeFlags, 4)) m.PlainText = updData.lazyData?.plainText?.value ?? m.PlainText;
            if (isNew || Flag(changeFlags, 5)) m.HtmlText = updData.lazyData?.htmlText?.value ?? m.HtmlText;
            m.ContentType = updData.contentMailType;
            m.Modified = DateTime.Now;
            if (isNew)
            {
                m.Id = S.NewId();
                S.Mailings.Add(m);
            }
            return new Mailing5.MailingDataHolder { value = Data(m) };
        }

        /// <summary>Checks the mailing's placeholders ([%attribute%]); 1 parsed, 2 errors, 3 mailing not found.</summary>
        public Mailing5.ParseResult parseMail(SessionCxt sc, int mailingId, int buildMode)
        {
            Check(sc);
            XMailing m = S.Mailings.FirstOrDefault(x => x.Id == mailingId);
            if (m == null) return new Mailing5.ParseResult { resultType = 3 };
            var errors = new[] { m.Subject, m.PlainText, m.HtmlText }.SelectMany((text, part) => Regex.Matches(text ?? "", @"\[%([^%\]]*)%\]").Cast<Match>()
                .Where(x => S.AttrByName(x.Groups[1].Value) == null).Select(x => new Mailing5.RenderErrorData { errorType = 1, mailPart = part, msgArgs = new[] { TS(x.Groups[1].Value) } })).ToArray();
            if (errors.Length > 0) return new Mailing5.ParseResult { resultType = 2, errors = errors };
            return new Mailing5.ParseResult { resultType = 1, remoteRefId = P.AddRef(sc.sid, m) };
        }

        /// <summary>Renders the parsed mailing for a recipient (a negative id renders without one, placeholders empty).</summary>
        public Mailing5.BuildResult buildMail(SessionCxt sc, string remoteRefId, int recipientId, int mailType)
        {
            Check(sc);
            XMailing m = Ref<XMailing>(sc.sid, remoteRefId);
            XRecipient r = S.Recipient(recipientId);
            string Render(string t) => t == null ? null : Regex.Replace(t, @"\[%([^%\]]*)%\]", x => r?.Get(S.AttrByName(x.Groups[1].Value)) ?? "");
            int type = mailType >= 0 ? mailType : m.ContentType;
            XList l = S.List(m.ListId);
            return new Mailing5.BuildResult
            {
                resultType = 1, mailType = type, mailPartSubject = TS(Render(m.Subject)),
                mailPartHtmlText = type != 1 ? TS(Render(m.HtmlText)) : null, mailPartPlainText = type != 0 ? TS(Render(m.PlainText)) : null,
                mailPartSender = TS(l?.Properties.FirstOrDefault(p => p.Name == "sender-address")?.Value),
                mailPartReplyTo = TS(l?.Properties.FirstOrDefault(p => p.Name == "reply-address")?.Value),
                mailPartRecipient = TS(r?.Get(S.EmailAttr))
            };
        }

        private Mailing5.MailingData Data(XMailing m) => new Mailing5.MailingData
        {
            id = m.Id, state = m.State, subject = TS(m.Subject), name = TS(m.Name), modDatetime = TD(m.Modified), sentDatetime = m.SentSpecified ? TD(m.Sent) : null,
            createDatetime = TD(m.Created), listContextId = m.ListId, featureId = Store.MAILING_FEATURE, filterIds = new TInteger[0], filterConcatType = 1,
            contentMailType = m.ContentType, lazyData = new Mailing5.LazyData { id = m.Id, plainText = TS(m.PlainText), htmlText = TS(m.HtmlText) }
        };
    }

    public class Bounce2Service : ServiceBase
    {
        public Bounce2Service(Platform p) : base(p) { }

        public Bounce.ResultSetData selectAfter(SessionCxt sc, TDatetime searchDate, string recCtxRefId, int[] attrs)
        {
            Check(sc);
            var rows = new Rows<XBounce> { Cols = Columns(sc.sid, recCtxRefId, attrs), Items = S.Bounces.Where(b => After(b.Date, searchDate)).OrderBy(b => b.Date).ToList() };
            return new Bounce.ResultSetData { remoteRefId = P.AddRef(sc.sid, rows), size = rows.Items.Count, typedIndices = TypedIndices(rows.Cols),
                data = Chunk(rows.Items, 0, 1, b => Data(b, rows.Cols)) };
        }

        public Bounce.BounceData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction)
        {
            Check(sc);
            var rows = Ref<Rows<XBounce>>(sc.sid, remoteRefId);
            return Chunk(rows.Items, index, direction, b => Data(b, rows.Cols));
        }

        private Bounce.BounceData Data(XBounce b, List<XAttr> cols) => Fill(new Bounce.BounceData
        {
            id = b.Id, category = b.Category, recipientId = b.RecipientId, listId = b.ListId, mailingId = b.MailingId, receptionDate = TD(b.Date),
            sender = b.Sender, matchedEmail = b.Email, recipientState = S.RecipientState(b.RecipientId)
        }, cols, S.Recipient(b.RecipientId));
    }

    public class DataAccessService : ServiceBase
    {
        public DataAccessService(Platform p) : base(p) { }

        public DataAccess.LinkRowSetData selectNewLinkByMailingRequest(SessionCxt sc, int mailingId)
        {
            Check(sc);
            List<XLink> links = S.Links.Where(l => l.MailingId == mailingId).OrderBy(l => l.Id).ToList();
            return new DataAccess.LinkRowSetData { remoteRefId = P.AddRef(sc.sid, links), rowCount = links.Count, data = Chunk(links, 0, 1, Link) };
        }

        public DataAccess.LinkDTO[] fetchLink(SessionCxt sc, string remoteRefId, int index, int direction)
        {
            Check(sc);
            return Chunk(Ref<List<XLink>>(sc.sid, remoteRefId), index, direction, Link);
        }

        private static DataAccess.LinkDTO Link(XLink l) =>
            new DataAccess.LinkDTO { linkId = l.Id, linkName = TS(l.Name), linkUrl = TS(l.Url), linkType = l.Type, mailing = l.MailingId };

        public DataAccess.ClickRowSetData selectClickByLinkAfterRequest(SessionCxt sc, int linkId, TDatetime searchDate, string recCtxRefId, int[] attrs)
        {
            Check(sc);
            var rows = new Rows<XClick> { Cols = Columns(sc.sid, recCtxRefId, attrs), Items = S.Clicks.Where(c => c.LinkId == linkId && After(c.Date, searchDate)).OrderBy(c => c.Date).ToList() };
            return new DataAccess.ClickRowSetData { remoteRefId = P.AddRef(sc.sid, rows), rowCount = rows.Items.Count, typedIndices = TypedIndices(rows.Cols),
                data = Chunk(rows.Items, 0, 1, c => Click(c, rows.Cols)) };
        }

        public DataAccess.ClickDTO[] fetchClick(SessionCxt sc, string remoteRefId, int index, int direction)
        {
            Check(sc);
            var rows = Ref<Rows<XClick>>(sc.sid, remoteRefId);
            return Chunk(rows.Items, index, direction, c => Click(c, rows.Cols));
        }

        private DataAccess.ClickDTO Click(XClick c, List<XAttr> cols) => Fill(new DataAccess.ClickDTO
        {
            clickId = c.Id, clickTimestamp = TD(c.Date), remoteHost = TS(c.RemoteHost), userAgent = TS(c.UserAgent), linkId = c.LinkId,
            recipientId = c.RecipientId, recipientState = S.RecipientState(c.RecipientId)
        }, cols, S.Recipient(c.RecipientId));
    }

    /// <summary>Reports: "MailingDetailOverview" (parameters listid, mailingid) as a one-page PDF of the mailing's figures.</summary>
    public class ReportingService : ServiceBase
    {
        public ReportingService(Platform p) : base(p) { }

        public Reporting.TicketData generate(SessionCxt sc, string reportName, TMapData @params, int outputFormat, string locale, string timeZone, bool ignoreCache)
        {
            Check(sc);
            int Param(string key)
            {
                int i = Array.IndexOf(@params?.intKeys ?? new string[0], key);
                if (i >= 0) return @params.intValues[i].value;
                i = Array.IndexOf(@params?.strKeys ?? new string[0], key);
                return i >= 0 && int.TryParse(@params.strValues[i]?.value, out int v) ? v : 0;
            }
            Ticket t = new Ticket { ListId = Param("listid"), MailingId = Param("mailingid"), Format = outputFormat, Created = DateTime.Now };
            XMailing m = S.Mailings.FirstOrDefault(x => x.Id == t.MailingId && x.ListId == t.ListId);
            string error = reportName != "MailingDetailOverview" ? "unknown report: " + reportName : m == null ? "mailing " + t.MailingId + " not found in list " + t.ListId : null;
            if (error != null) return new Reporting.TicketData { fetchData = new Reporting.FetchData { reportExcDesc = new Reporting.ReportExcDesc { type = 1, msg = error } } };
            t.Pdf = Pdf(m, outputFormat, locale, timeZone);
            return new Reporting.TicketData { remoteRefId = P.AddRef(sc.sid, t), fetchData = Fetch(t) };
        }

        public Reporting.FetchData fetch(SessionCxt sc, string ticketRefId) { Check(sc); return Fetch(Ref<Ticket>(sc.sid, ticketRefId)); }

        public string createStream(SessionCxt sc, string ticketRefId) { Check(sc); return P.AddRef(sc.sid, new MemoryStream(Ref<Ticket>(sc.sid, ticketRefId).Pdf)); }

        private static Reporting.FetchData Fetch(Ticket t) =>
            new Reporting.FetchData { reportResult = new Reporting.DownloadableResultData { formatType = "application/pdf", creationDate = TD(t.Created) } };

        private byte[] Pdf(XMailing m, int format, string locale, string timeZone)
        {
            XList l = S.List(m.ListId);
            var links = new HashSet<int>(S.Links.Where(k => k.MailingId == m.Id).Select(k => k.Id));
            var clicks = S.Clicks.Where(c => links.Contains(c.LinkId)).ToList();
            var bounces = S.Bounces.Where(b => b.MailingId == m.Id).ToList();
            CultureInfo ci;
            try { ci = CultureInfo.GetCultureInfo((locale ?? "").Replace('_', '-')); } catch (CultureNotFoundException) { ci = CultureInfo.InvariantCulture; }
            string[] lines =
            {
                "Mailing detail overview", "",
                "List: " + l?.Name + " (" + m.ListId + ")",
                "Mailing: " + m.Name + " (" + m.Id + ")",
                "Subject: " + m.Subject,
                "Sent: " + (m.SentSpecified ? m.Sent.ToString("g", ci) : "not sent") + " " + timeZone,
                "Recipients in list: " + S.Recipients.Count(r => S.InList(r, m.ListId)),
                "Bounces: " + bounces.Count + " (hard " + bounces.Count(b => b.Category == 0) + ", soft " + bounces.Count(b => b.Category == 1) + ")",
                "Links: " + links.Count + ", clicks: " + clicks.Count + ", clicking recipients: " + clicks.Select(c => c.RecipientId).Distinct().Count(),
                "Unsubscriptions from the list: " + S.SubscriptionLog.Count(e => e.ListId == m.ListId && e.Type == 2),
                "", "Created " + DateTime.Now.ToString("g", ci)
            };
            string Esc(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = new StringBuilder("BT /F1 16 Tf 50 " + (format == 31 ? 742 : format == 32 ? 958 : 792) + " Td 18 TL");
            foreach (string line in lines) content.Append(" (" + Esc(line) + ") ' /F1 11 Tf");
            content.Append(" ET");
            string size = format == 31 ? "612 792" : format == 32 ? "612 1008" : "595 842";
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + size + "] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}
