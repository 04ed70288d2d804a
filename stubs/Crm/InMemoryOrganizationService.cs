// Stands in for Dynamics CRM's organization service (Microsoft.Xrm.Sdk.IOrganizationService), a host program that can't be had:
// records held in memory, loaded from and saved to a plain XML data file. It does only what CrmAdapter, the plug-ins and the
// Silverlight client send.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;

namespace CrmStandIn
{
    /// <summary>
    /// Data file: &lt;crm organization=".." userid=".."&gt; holding one element per record, named by its entity, with id="guid"
    /// and one child per attribute whose text is read by <see cref="Value.Parse"/>; &lt;metadata entity=".." attributes="a b"/&gt;
    /// adds attribute names that RetrieveEntity reports besides those the stored records have.
    /// </summary>
    public class InMemoryOrganizationService : IOrganizationService
    {
        static readonly string[] ActivityEntities = { "campaignactivity", "campaignresponse", "email", "task" };
        static readonly Dictionary<string, int> StateLabels = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
            { ["Active"] = 0, ["Open"] = 0, ["Inactive"] = 1, ["Completed"] = 1, ["Closed"] = 1, ["Canceled"] = 2 };
        readonly List<Entity> records = new List<Entity>();
        readonly Dictionary<string, string[]> metadata = new Dictionary<string, string[]>();
        int trackingTokens;

        public string OrganizationName { get; set; } = "org";
        public Guid UserId { get; set; } = Guid.NewGuid();
        public IEnumerable<Entity> Records => records;

        public InMemoryOrganizationService() { }

        public InMemoryOrganizationService(string path)
        {
            var root = XElement.Load(path);
            OrganizationName = (string)root.Attribute("organization") ?? OrganizationName;
            UserId = (Guid?)root.Attribute("userid") ?? UserId;
            foreach (var x in root.Elements())
            {
                if (x.Name == "metadata")
                {
                    metadata[(string)x.Attribute("entity")] = ((string)x.Attribute("attributes")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    continue;
                }
                var e = new Entity(x.Name.LocalName, (Guid?)x.Attribute("id") ?? Guid.NewGuid());
                foreach (var a in x.Elements()) e[a.Name.LocalName] = Value.Parse(a.Value);
                Add(e);
            }
        }

        public void Save(string path) =>
            new XElement("crm", new XAttribute("organization", OrganizationName), new XAttribute("userid", UserId),
                metadata.Select(m => new XElement("metadata", new XAttribute("entity", m.Key), new XAttribute("attributes", string.Join(" ", m.Value)))),
                records.Select(e => new XElement(e.LogicalName, new XAttribute("id", e.Id),
                    e.Attributes.Where(a => !IdNames(e.LogicalName).Contains(a.Key)).Select(a => new XElement(a.Key, Value.Format(a.Value))))))
            .Save(path);

        static string[] IdNames(string entity) => ActivityEntities.Contains(entity) ? new[] { entity + "id", "activityid" } : new[] { entity + "id" };

        Guid Add(Entity e)
        {
            foreach (var n in IdNames(e.LogicalName)) e[n] = e.Id;
            records.Add(e);
            return e.Id;
        }

        Entity Find(string entity, Guid id)
        {
            var found = records.FirstOrDefault(e => e.LogicalName == entity && e.Id == id);
            if (found != null) return found;
            var message = $"{entity} With Id = {id} Does Not Exist";
            throw new FaultException<OrganizationServiceFault>(new OrganizationServiceFault { ErrorCode = -2147220969, Message = message }, message);
        }

        static Entity Copy(Entity e, ColumnSet columns)
        {
            var copy = new Entity(e.LogicalName, e.Id);
            foreach (var a in e.Attributes)
                if (columns == null || columns.AllColumns || columns.Columns.Contains(a.Key)) copy[a.Key] = a.Value;
            return copy;
        }

        /// <summary>
        /// Unlike CRM, which rejects a create whose id is already taken, this stub adds an entity
        /// carrying an id already stored as a second record.
        /// </summary>
        public Guid Create(Entity entity)
        {
            var e = Copy(entity, null);
            if (e.Id == Guid.Empty) e.Id = Guid.NewGuid();
            if (!e.Contains("statecode")) e["statecode"] = new OptionSetValue(0);   // CRM starts every record in its first state
            return Add(e);
        }

        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet) => Copy(Find(entityName, id), columnSet);

        public void Update(Entity entity)
        {
            var e = Find(entity.LogicalName, entity.Id);
            foreach (var a in entity.Attributes) e[a.Key] = a.Value;
        }

        /// <summary>
        /// Takes only QueryByAttribute and QueryExpression; a FetchExpression, which CRM accepts,
        /// fails the cast below. Orders, TopCount, paging and the join type of links are not
        /// applied, so rows come in stored order and every link acts as an inner join.
        /// </summary>
        public EntityCollection RetrieveMultiple(QueryBase query)
        {
            if (query is QueryByAttribute byAttribute)
            {
                var q = new QueryExpression(byAttribute.EntityName) { ColumnSet = byAttribute.ColumnSet };
                for (int i = 0; i < byAttribute.Attributes.Count; i++) q.Criteria.AddCondition(byAttribute.Attributes[i], ConditionOperator.Equal, byAttribute.Values[i]);
                query = q;
            }
            var qe = (QueryExpression)query;
            var rows = records.Where(e => e.LogicalName == qe.EntityName && Matches(e, qe.Criteria) && Joined(e, qe.LinkEntities));
            return new EntityCollection(rows.Select(e => Copy(e, qe.ColumnSet)).ToList()) { EntityName = qe.EntityName };
        }

        /// <summary>Inner joins, nested ones too: each link has a record joined to e that meets its criteria and its own links.</summary>
        bool Joined(Entity e, IEnumerable<LinkEntity> links) =>
            links.All(link => Linked(e, link).Any(l => Matches(l, link.LinkCriteria) && Joined(l, link.LinkEntities)));

        /// <summary>The link entity's records joined to e; an activity's parties (its EntityCollection attributes: to, from,
        /// customer) count as activityparty records of it, as CRM keeps them.</summary>
        IEnumerable<Entity> Linked(Entity e, LinkEntity link)
        {
            var key = Get(e, link.LinkFromAttributeName);
            if (key == null) return Enumerable.Empty<Entity>();
            var parties = e.Attributes.Values.OfType<EntityCollection>().SelectMany(c => c.Entities)
                .Where(p => p.LogicalName == link.LinkToEntityName && key.Equals(e.Id));
            return records.Where(r => r.LogicalName == link.LinkToEntityName && key.Equals(Get(r, link.LinkToAttributeName))).Concat(parties);
        }

        /// <summary>
        /// Only the filter's own conditions are tested, all joined by AND; its FilterOperator and
        /// nested Filters are not read, whereas CRM applies Or filters and child filters.
        /// </summary>
        static bool Matches(Entity e, FilterExpression filter) => filter.Conditions.All(c => Test(e, c));

        static bool Test(Entity e, ConditionExpression c)
        {
            var value = Get(e, c.AttributeName);
            switch (c.Operator)
            {
                case ConditionOperator.NotNull: return value != null;
                case ConditionOperator.Equal: return value != null && Same(value, Wanted(c));
                case ConditionOperator.NotEqual: return value != null && !Same(value, Wanted(c));   // CRM leaves out nulls here too
                case ConditionOperator.Like: return value is string text && Regex.IsMatch(text,
                    "^" + Regex.Escape((string)Wanted(c)).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // Any operator besides these four throws here, while CRM supports many more, such
                // as In or GreaterThan.
                default: throw new NotSupportedException("Condition operator " + c.Operator);
            }
        }

        /// <summary>The condition's value; statecode and statuscode may be given by label, as CrmAdapter does.</summary>
        static object Wanted(ConditionExpression c)
        {
            var w = Plain(c.Values[0]);
            return w is string s && (c.AttributeName == "statecode" || c.AttributeName == "statuscode") && StateLabels.TryGetValue(s, out var n) ? n : w;
        }

        static object Get(Entity e, string name) => Plain(e.GetAttributeValue<object>(name));
        static object Plain(object v) => v is EntityReference r ? r.Id : v is OptionSetValue o ? o.Value : v is Money m ? m.Value : v;
        static bool Same(object a, object b) => a is string s && b is string t ? string.Equals(s, t, StringComparison.OrdinalIgnoreCase)
            : a.Equals(b) || b is string text && Convert.ToString(a, CultureInfo.InvariantCulture) == text;   // FetchXML's values are text

        public OrganizationResponse Execute(OrganizationRequest request)
        {
            switch (request)
            {
                case GetTrackingTokenEmailRequest _:
                    var token = new GetTrackingTokenEmailResponse();
                    trackingTokens = Math.Max(trackingTokens, records.Count(e => e.Contains("trackingtoken"))) + 1;   // unique across saved runs too
                    token.Results["TrackingToken"] = "CRM:" + trackingTokens.ToString("D7", CultureInfo.InvariantCulture);
                    return token;
                case SendEmailRequest send:   // IssueSend false: the e-mail is only marked as sent
                    // IssueSend is not read, so a request with IssueSend true also only marks the
                    // e-mail, where CRM would pass it on for delivery.
                    var email = Find("email", send.EmailId);
                    email["statecode"] = new OptionSetValue(1);
                    email["statuscode"] = new OptionSetValue(3);
                    email["trackingtoken"] = send.TrackingToken;
                    var sent = new SendEmailResponse();
                    sent.Results["Subject"] = email.GetAttributeValue<string>("subject");
                    return sent;
                // Gives attribute logical names only, without types or labels, and ignores
                // EntityFilters. An entity with no stored records and no metadata entry yields an
                // empty list, rather than the fault CRM raises for an unknown entity.
                case RetrieveEntityRequest retrieveEntity:
                    var names = records.Where(e => e.LogicalName == retrieveEntity.LogicalName).SelectMany(e => e.Attributes.Keys)
                        .Concat(metadata.TryGetValue(retrieveEntity.LogicalName, out var listed) ? listed : new string[0]).Distinct();
                    var entityMetadata = new EntityMetadata { LogicalName = retrieveEntity.LogicalName };
                    typeof(EntityMetadata).GetProperty("Attributes").SetValue(entityMetadata, names.Select(n => new AttributeMetadata { LogicalName = n }).ToArray());
                    var described = new RetrieveEntityResponse();
                    described.Results["EntityMetadata"] = entityMetadata;
                    return described;
                case FetchXmlToQueryExpressionRequest fetch:
                    var converted = new FetchXmlToQueryExpressionResponse();
                    converted.Results["Query"] = FromFetchXml(fetch.FetchXml);
                    return converted;
                default:
                    throw new NotSupportedException("Request " + request.RequestName);
            }
        }

        static readonly Dictionary<string, ConditionOperator> FetchOperators = new Dictionary<string, ConditionOperator>
            { ["eq"] = ConditionOperator.Equal, ["ne"] = ConditionOperator.NotEqual, ["like"] = ConditionOperator.Like, ["not-null"] = ConditionOperator.NotNull };

        /// <summary>FetchXML of one entity with its attributes and its filter's conditions (eq, ne, like, not-null) as a QueryExpression.</summary>
        static QueryExpression FromFetchXml(string fetchXml)
        {
            // Link-entity, order and nested filter elements and a filter's type are skipped,
            // unlike CRM's own conversion; an operator outside the four raises
            // KeyNotFoundException from the lookup.
            var entity = XElement.Parse(fetchXml).Element("entity");
            var query = new QueryExpression((string)entity.Attribute("name"))
                { ColumnSet = new ColumnSet(entity.Elements("attribute").Select(a => (string)a.Attribute("name")).ToArray()) };
            foreach (var c in entity.Elements("filter").Elements("condition"))
            {
                var values = c.Attribute("value") == null ? new object[0] : new object[] { (string)c.Attribute("value") };
                query.Criteria.AddCondition((string)c.Attribute("attribute"), FetchOperators[(string)c.Attribute("operator")], values);
            }
            return query;
        }

        /// <summary>
        /// Delete, Associate and Disassociate always throw here; CRM carries them out.
        /// </summary>
        public void Delete(string entityName, Guid id) => throw new NotSupportedException();
        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) => throw new NotSupportedException();
        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) => throw new NotSupportedException();
    }

    /// <summary>
    /// Attribute values as text, for the data file and the runner's Target: plain text is a string; int:5, bool:true,
    /// date:2024-01-31T00:00:00Z, guid:.., option:121550000, ref:entity:guid, parties:entity:guid,entity:guid (an EntityCollection
    /// of activityparty records), null:, and str:text for a string that starts like one of these.
    /// </summary>
    public static class Value
    {
        static readonly string[] Kinds = { "int", "bool", "date", "guid", "option", "ref", "parties", "null", "str" };

        public static object Parse(string text)
        {
            int i = text.IndexOf(':');
            var v = text.Substring(i + 1);
            switch (i < 0 ? null : text.Substring(0, i))
            {
                case "int": return int.Parse(v, CultureInfo.InvariantCulture);
                case "bool": return bool.Parse(v);
                case "date": return DateTime.Parse(v, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                case "guid": return Guid.Parse(v);
                case "option": return new OptionSetValue(int.Parse(v, CultureInfo.InvariantCulture));
                case "ref": return Ref(v);
                case "parties": return new EntityCollection(v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => new Entity("activityparty") { ["partyid"] = Ref(p) }).ToList());
                case "null": return null;
                case "str": return v;
                default: return text;
            }
        }

        static EntityReference Ref(string v)
        {
            int i = v.LastIndexOf(':');
            return new EntityReference(v.Substring(0, i), Guid.Parse(v.Substring(i + 1)));
        }

        public static string Format(object value)
        {
            switch (value)
            {
                case null: return "null:";
                case string s: return s.IndexOf(':') > 0 && Kinds.Contains(s.Substring(0, s.IndexOf(':'))) ? "str:" + s : s;
                case int n: return "int:" + n.ToString(CultureInfo.InvariantCulture);
                case bool b: return b ? "bool:true" : "bool:false";
                case DateTime d: return "date:" + d.ToString("o", CultureInfo.InvariantCulture);
                case Guid g: return "guid:" + g;
                case OptionSetValue o: return "option:" + o.Value.ToString(CultureInfo.InvariantCulture);
                case EntityReference r: return $"ref:{r.LogicalName}:{r.Id}";
                case EntityCollection c:
                    return "parties:" + string.Join(",", c.Entities.Select(p => p.GetAttributeValue<EntityReference>("partyid")).Select(r => $"{r.LogicalName}:{r.Id}"));
                default: throw new NotSupportedException("Attribute value of type " + value.GetType());
            }
        }
    }
}
