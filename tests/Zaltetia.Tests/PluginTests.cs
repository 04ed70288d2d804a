using System;
using System.Linq;
using CrmStandIn;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;
using Zaltetia.CRM.PlugIns;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using XproServer;

namespace Zaltetia.Tests
{
    /// <summary>The plug-ins run in the CRM stand-in's pipeline (licence in force), and the work they do behind
    /// the licence check on the XproServer stand-in.</summary>
    public class PluginTests
    {
        /// <summary>
        /// The ids are fixed for the whole class, so every Org() call and the assertions refer to
        /// the same records even though each test builds a new organization.
        /// </summary>
        static readonly Guid ConfigId = Guid.NewGuid(), QueueId = Guid.NewGuid(), CampaignId = Guid.NewGuid(), ContactId = Guid.NewGuid();

        /// <summary>One active configuration (no licence signature: none exists), an inactive one, mappings of both, a contact.</summary>
        static InMemoryOrganizationService Org()
        {
            var org = new InMemoryOrganizationService { OrganizationName = "test" };
            org.Create(new Entity("inx_zaltetiaconfiguration", ConfigId) { ["statecode"] = new OptionSetValue(0), ["inx_zaltetiaserverurl"] = "http://127.0.0.1:9", ["inx_queueid"] = new EntityReference("queue", QueueId) });
            var inactive = org.Create(new Entity("inx_zaltetiaconfiguration") { ["statecode"] = new OptionSetValue(1), ["inx_queueid"] = new EntityReference("queue", QueueId) });
            // Each configuration gets one mapping under a different platform name, "LASTNAME" or
            // "OTHER". If the mappings were not filtered by their configuration, the configuration
            // test would see a second attribute.
            foreach (var config in new[] { ConfigId, inactive })
                org.Create(new Entity("inx_zaltetiafieldmapping") { ["statecode"] = new OptionSetValue(0), ["inx_zaltetiaconfigurationid"] = new EntityReference("inx_zaltetiaconfiguration", config),
                    ["inx_name"] = "lastname", ["inx_zaltetianame"] = config == ConfigId ? "LASTNAME" : "OTHER", ["inx_type"] = new OptionSetValue(121550000) });
            org.Create(new Entity("contact", ContactId) { ["lastname"] = "Lovelace", ["emailaddress1"] = "ada@example.org" });
            return org;
        }

        [Fact]
        public void CampaignActivityCreate_OnMarketingChannel_EndsInLicenceError()
        {
            var org = Org();
            var target = new Entity("campaignactivity") { ["regardingobjectid"] = new EntityReference("campaign", CampaignId), ["channeltypecode"] = new OptionSetValue(121550000), ["inx_listname"] = "Spring" };
            // Create with a regarding campaign and a channel set. The licence check must throw
            // inside the pipeline, before the core operation.
            var e = Assert.Throws<InvalidPluginExecutionException>(() => PluginPipeline.Run(new CampaignActivityPlugin(), org, "Create", target));
            Assert.Contains("License not valid", e.Message);
            Assert.DoesNotContain(org.Records, r => r.LogicalName == "campaignactivity");   // CRM's core operation is not reached
        }

        [Fact]
        public void CampaignActivityUpdate_EndsInLicenceError()
        {
            var org = Org();
            // Created straight through the service, so no plug-in runs. The activity already holds
            // list 10 and its name when the update arrives.
            var id = org.Create(new Entity("campaignactivity") { ["inx_listid"] = 10, ["inx_listname"] = "Spring", ["regardingobjectid"] = new EntityReference("campaign", CampaignId) });
            var e = Assert.Throws<InvalidPluginExecutionException>(() => PluginPipeline.Run(new CampaignActivityPlugin(), org, "Update", new Entity("campaignactivity", id) { ["subject"] = "New" }));
            Assert.Contains("License not valid", e.Message);
        }

        [Fact]
        public void ContactUpdate_ReturnsQuietly_AndCrmSavesIt()
        {
            var org = Org();
            // This plug-in must return without the licence error that the campaign activity
            // plug-in raises; otherwise the save asserted below never happens.
            PluginPipeline.Run(new UpdateRecipientPlugin(), org, "Update", new Entity("contact", ContactId) { ["lastname"] = "Byron" });
            Assert.Equal("Byron", org.Retrieve("contact", ContactId, new ColumnSet("lastname")).GetAttributeValue<string>("lastname"));
        }

        [Fact]
        public void UpdateOfAContactCrmDoesNotHave_IsRejectedWithCrmsFault()
        {
            // The id is random, so the org holds no such contact. The expected text comes from the
            // org's own fault, not from the plug-in.
            var e = Assert.Throws<InvalidPluginExecutionException>(() => PluginPipeline.Run(new UpdateRecipientPlugin(), Org(), "Update", new Entity("contact", Guid.NewGuid()) { ["lastname"] = "X" }));
            Assert.Contains("Does Not Exist", e.Message);
        }

        [Fact]
        public void Configuration_IsTheOneActiveRecord_WithItsOwnActiveMappings()
        {
            var config = new CrmAdapter(Org(), "test").RetrieveConfiguration();   // statecode asked for by the label "Active"
            // Of the two configurations, only the active one may come back.
            Assert.Equal(ConfigId, config.Id);
            Assert.Equal("test", config.TechOrgName);
            // Single proves that the inactive configuration's "OTHER" mapping was left out.
            Assert.Equal("LASTNAME", Assert.Single(config.Attributes).ZaltetiaName);
        }

        // Behind the licence check: the adapter without its constructor, on the XproServer stand-in.
        const string PlatformState = @"<XproData LastId=""1000""><User Name=""api"" Password=""secret"" />
  <List Id=""10"" Name=""Spring""><Description>CampaignActivity: 0a0a0a0a-0000-0000-0000-000000000001</Description><Feature>10000</Feature><Feature>10001</Feature>
    <Property Id=""11"" Name=""sender-address"">old@example.org</Property><Property Id=""12"" Name=""reply-address"" /></List>
  <List Id=""13"" Name=""Winter""><Feature>10000</Feature></List>
  <Attribute Id=""4"" Name=""GUID"" DataType=""1"" MaxLength=""80"" /><Attribute Id=""5"" Name=""RecipientType"" DataType=""2"" />
  <Attribute Id=""6"" Name=""LASTNAME"" DataType=""1"" MaxLength=""100"" />
  <Recipient Id=""101""><Value Name=""email"">ada@example.org</Value><Value Name=""LASTNAME"">Lovelace</Value></Recipient></XproData>";

        /// <summary>
        /// Each test gets a new platform, so lists that one test creates or renames never reach
        /// another.
        /// </summary>
        static Server StartPlatform() => TestHost.StartPlatform(PlatformState);

        static ZaltetiaAdapter Adapter(Server server) => TestHost.Adapter(server);

        [Fact]
        public void BehindTheCheck_CreatesTheListAndReadsItsName()
        {
            using (var server = StartPlatform())
            using (var za = Adapter(server))
            {
                var activityId = Guid.NewGuid();
                // The activity id goes into the list description as "CampaignActivity: <id>",
                // which ties the list to its activity.
                int listId = za.CreateZaltetiaList(new List { ListName = "Autumn", Id = activityId, SenderAddress = "news@example.org" });
                Assert.Equal("Autumn", za.GetListName(listId));
                var list = server.Platform.Store.List(listId);
                Assert.Equal("CampaignActivity: " + activityId, list.Description);
                Assert.Equal("news@example.org", list.Properties.Single(p => p.Name == "sender-address").Value);
            }
        }

        [Fact]
        public void BehindTheCheck_ANameTakenByAnotherActivitysList_GetsANewList()
        {
            using (var server = StartPlatform())
            using (var za = Adapter(server))
            {
                // "Spring" already exists as list 10, but its description names another activity,
                // so it may not be reused.
                var list = new List { ListName = "Spring", Id = Guid.NewGuid() };
                int listId = za.CreateZaltetiaList(list);
                Assert.NotEqual(10, listId);
                Assert.StartsWith("Spring_", za.GetListName(listId));
                // The adapter writes the suffixed name back into list.ListName, so the object and
                // the platform agree.
                Assert.Equal(list.ListName, za.GetListName(listId));
            }
        }

        [Fact]
        public void BehindTheCheck_AnUnlinkedListOfThatName_IsReusedAndMarked()
        {
            using (var server = StartPlatform())
            using (var za = Adapter(server))
            {
                var activityId = Guid.NewGuid();
                // "Winter" (13) has no description, so it counts as unlinked: it is returned and
                // marked instead of a new list being made.
                Assert.Equal(13, za.CreateZaltetiaList(new List { ListName = "Winter", Id = activityId }));
                Assert.Equal("CampaignActivity: " + activityId, server.Platform.Store.List(13).Description);
            }
        }

        [Fact]
        public void BehindTheCheck_UpdateListRenamesTheList()
        {
            using (var server = StartPlatform())
            using (var za = Adapter(server))
            {
                // This id matches list 10's description, so list 10 is renamed in place.
                var activity = new CampaignActivity { Id = new Guid("0a0a0a0a-0000-0000-0000-000000000001"), ListId = 10, ListName = "Spring 2", Sender = "new@example.org" };
                Assert.Equal(10, za.UpdateList(activity));
                var list = server.Platform.Store.List(10);
                Assert.Equal("Spring 2", list.Name);
                Assert.Equal("new@example.org", list.Properties.Single(p => p.Name == "sender-address").Value);
            }
        }

        [Fact]
        public void BehindTheCheck_AListGoneFromThePlatform_IsReplaced_AndOnlyTheNewIdNamesIt()
        {
            using (var server = StartPlatform())
            using (var za = Adapter(server))
            {
                // The platform holds no list 77.
                var activity = new CampaignActivity { Id = Guid.NewGuid(), ListId = 77, ListName = "Summer" };
                int listId = za.UpdateList(activity);
                Assert.NotEqual(77, listId);
                Assert.Equal("Summer", za.GetListName(listId));   // what the plug-in now writes to inx_listname
                Assert.Null(za.GetListName(77));                  // what it wrote before, reading with the old ListId
            }
        }

        [Fact]
        public void BehindTheCheck_UpdateRecipientWritesTheMappedValuesAndTheCrmId()
        {
            using (var server = StartPlatform())
            using (var za = Adapter(server))
            {
                // Row 101 has no GUID yet, so only the e-mail can tie it to this recipient.
                var recipient = new Recipient { Id = ContactId, RecipientType = RecipientType.Contact, Email = "ada@example.org" };
                recipient.Attributes["LASTNAME"] = "Byron";
                za.UpdateRecipient(recipient);
                var store = server.Platform.Store;
                var row = store.Recipient(101);
                Assert.Equal("Byron", row.Get(store.AttrByName("LASTNAME")));
                Assert.Equal(ContactId.ToString(), row.Get(store.AttrByName("GUID")));
                // RecipientType.Contact is stored as "2".
                Assert.Equal("2", row.Get(store.AttrByName("RecipientType")));
            }
        }
    }
}
