using System;
using System.Collections.Generic;
using System.Linq;
using CrmStandIn;
using Microsoft.Xrm.Sdk;
using Xunit;
using Zaltetia.CRM.SynchronizationService.AppConfiguration;
using Zaltetia.CRM.SynchronizationService.Classes;
using Zaltetia.CRM.SynchronizationService.Logic;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using XproServer;

namespace Zaltetia.Tests
{
    /// <summary>The synchronization pass, on the CRM stand-in and behind the licence check on the XproServer stand-in.</summary>
    public class SynchronizerTests
    {
        static readonly Guid ConfigId = Guid.NewGuid(), CampaignId = Guid.NewGuid(), ActivityId = Guid.NewGuid(),
            Ada = Guid.NewGuid(), Alan = Guid.NewGuid(), Hedy = Guid.NewGuid(), Gone = Guid.NewGuid();
        /// <summary>
        /// The configuration's last sync date, which the first pass replaces with the current time.
        /// </summary>
        static readonly DateTime LastSync = new DateTime(2024, 5, 2, 10, 0, 0);

        // List 10 belongs to the activity; mailing 20 is sent. Ada (contact) and Alan (lead) came from CRM; Grace and Hedy
        // registered on the web (no GUID); 105, no longer a member, has the GUID of a contact CRM no longer has.
        static readonly string Platform = @"<XproData LastId='1000'><User Name='api' Password='secret' />
  <List Id='10' Name='Spring'><Description>CampaignActivity: " + ActivityId + @"</Description><Feature>10000</Feature><Feature>10001</Feature></List>
  <Attribute Id='1' Name='id' DataType='2' AttrType='4' /><Attribute Id='2' Name='email' DataType='1' AttrType='3' MaxLength='255' />
  <Attribute Id='3' Name='subscription_10' DataType='10' AttrType='2' ListId='10' FeatureId='10000' />
  <Attribute Id='4' Name='GUID' DataType='1' MaxLength='80' /><Attribute Id='5' Name='RecipientType' DataType='2' />
  <Attribute Id='6' Name='LASTNAME' DataType='1' MaxLength='100' />
  " + Rcpt(101, "ada@example.org", Ada, 2, "Lovelace") + Rcpt(102, "alan@example.org", Alan, 4, "Turing") + Rcpt(103, "grace@example.org", null, 0, "Hopper")
    + Rcpt(104, "hedy@example.org", null, 0, "Lamarr") + Rcpt(105, "gone@example.org", Gone, 2, "Gone", false) + @"
  <Mailing Id='20' ListId='10' State='64' ContentType='2' Name='May' Subject='May news' Created='2024-05-02T08:00:00' Sent='2024-05-02T10:00:00'>
    <PlainText>Hello</PlainText><HtmlText>&lt;p&gt;Hello&lt;/p&gt;</HtmlText></Mailing>
  <Link Id='30' MailingId='20' Type='0' Name='offer' Url='https://example.org/offer' /><Link Id='31' MailingId='20' Type='0' Name='shop' Url='https://example.org/shop' />
  <Click Id='40' LinkId='30' RecipientId='101' Date='2024-05-02T11:00:00' /><Click Id='43' LinkId='31' RecipientId='101' Date='2024-05-02T11:30:00' /><Click Id='41' LinkId='30' RecipientId='105' Date='2024-05-02T11:05:00' />
  <Click Id='42' LinkId='30' RecipientId='101' Date='2024-05-01T11:00:00' />
  <Bounce Id='50' RecipientId='101' ListId='10' MailingId='20' Category='0' Date='2024-05-02T10:05:00' Email='ada@example.org' />
  <Bounce Id='51' RecipientId='105' ListId='10' MailingId='20' Category='1' Date='2024-05-02T10:06:00' Email='gone@example.org' />
  <Bounce Id='52' RecipientId='102' ListId='10' MailingId='20' Category='1' Date='2024-05-02T10:07:00' Email='alan@example.org' />
  <LogEntry Id='60' Type='2' ListId='10' RecipientId='102' Date='2024-05-02T12:00:00' Email='alan@example.org' /></XproData>";

        /// <summary>
        /// member false leaves out subscription_10, so 105 stays on the platform outside list 10. A
        /// null guid leaves out GUID and RecipientType, as for a web sign-up.
        /// </summary>
        static string Rcpt(int id, string email, Guid? guid, int type, string lastname, bool member = true) =>
            $"<Recipient Id='{id}'><Value Name='email'>{email}</Value><Value Name='LASTNAME'>{lastname}</Value>"
            + (member ? "<Value Name='subscription_10'>2024-05-01T09:00:00</Value>" : "")
            + (guid == null ? "" : $"<Value Name='GUID'>{guid}</Value><Value Name='RecipientType'>{type}</Value>") + "</Recipient>";

        static InMemoryOrganizationService Org()
        {
            var org = new InMemoryOrganizationService { OrganizationName = "test" };
            org.Create(new Entity("inx_zaltetiaconfiguration", ConfigId) { ["statecode"] = new OptionSetValue(0), ["inx_queueid"] = new EntityReference("queue", Guid.NewGuid()), ["inx_lastsyncdate"] = LastSync });
            org.Create(new Entity("inx_zaltetiafieldmapping") { ["statecode"] = new OptionSetValue(0), ["inx_zaltetiaconfigurationid"] = new EntityReference("inx_zaltetiaconfiguration", ConfigId),
                ["inx_name"] = "lastname", ["inx_zaltetianame"] = "LASTNAME", ["inx_type"] = new OptionSetValue(121550000) });
            org.Create(new Entity("campaign", CampaignId));
            // With these options, the pass creates e-mails, one campaign response and a task, as
            // the first test asserts.
            org.Create(new Entity("campaignactivity", ActivityId) { ["statecode"] = new OptionSetValue(0), ["statuscode"] = new OptionSetValue(1), ["channeltypecode"] = new OptionSetValue(121550000),
                ["inx_listid"] = 10, ["inx_mailingsent"] = false, ["inx_webcampaign"] = true, ["regardingobjectid"] = new EntityReference("campaign", CampaignId),
                ["inx_createmailactivities"] = new OptionSetValue(121550002), ["inx_createcampaignresponses"] = new OptionSetValue(121550000) });
            org.Create(new Entity("contact", Ada) { ["emailaddress1"] = "ada@example.org", ["ownerid"] = new EntityReference("systemuser", Guid.NewGuid()) });
            org.Create(new Entity("lead", Alan) { ["emailaddress1"] = "alan@example.org", ["lastname"] = "Turing" });
            // Hedy has no GUID on the platform, so only her e-mail can match her to this contact.
            org.Create(new Entity("contact", Hedy) { ["emailaddress1"] = "hedy@example.org", ["lastname"] = "Lamarr" });
            return org;
        }

        /// <summary>Runs passes on the two stand-ins, with the platform adapter built behind the licence check.</summary>
        static void Pass(InMemoryOrganizationService org, Action<Server> check, int passes = 1, ILogProvider log = null, Action<Store> arrange = null)
        {
            using (var server = TestHost.StartPlatform(Platform))
            {
                // arrange runs once, before the first pass, on the store that every pass uses.
                arrange?.Invoke(server.Platform.Store);
                for (int i = 0; i < passes; i++)
                {
                    // A new adapter and configuration for each pass, so the second pass reads the
                    // last sync date the first one wrote.
                    var crm = new CrmAdapter(org, "test");
                    var config = crm.RetrieveConfiguration();
                    using (var za = TestHost.Adapter(server, config))
                    {
                        var sync = new Synchronizer(new OrganizationConfigurationElement());
                        if (log != null) sync.LogProvider = log;
                        sync.Synchronize(crm, za, config);
                    }
                }
                check(server);
            }
        }

        static Entity Get(InMemoryOrganizationService org, string entity, Guid id) => org.Records.Single(r => r.LogicalName == entity && r.Id == id);
        static IEnumerable<Entity> All(InMemoryOrganizationService org, string entity) => org.Records.Where(r => r.LogicalName == entity);

        [Fact]
        public void Pass_BringsThePlatformsEventsIntoCrm()
        {
            var org = Org();
            Pass(org, server =>
            {
                var emails = All(org, "email").ToList();   // the members that came from CRM
                // OrderBy(g => g != Ada) puts Ada first (false sorts before true), so creation
                // order does not matter.
                Assert.Equal(new[] { Ada, Alan }, emails.Select(e => e.GetAttributeValue<EntityCollection>("to").Entities[0].GetAttributeValue<EntityReference>("partyid").Id).OrderBy(g => g != Ada));
                Assert.All(emails, e => Assert.Equal("<p>Hello</p>", e["description"]));
                var activity = Get(org, "campaignactivity", ActivityId);
                Assert.True((bool)activity["inx_mailingsent"]);
                Assert.Equal(0, activity.GetAttributeValue<OptionSetValue>("statuscode").Value);

                var response = Assert.Single(All(org, "campaignresponse"));
                Assert.Equal(Ada, response.GetAttributeValue<EntityCollection>("customer").Entities[0].GetAttributeValue<EntityReference>("partyid").Id);
                Assert.Equal(CampaignId, response.GetAttributeValue<EntityReference>("regardingobjectid").Id);
                // One response per member. Each clicked link appears as "name - url (inx<link
                // id>)" on its own line.
                Assert.Equal("offer - https://example.org/offer (inx30)" + Environment.NewLine + "shop - https://example.org/shop (inx31)", response["description"]);   // Ada's two clicks, one response

                Assert.True((bool)Get(org, "lead", Alan)["donotbulkemail"]);
                // Ada's category 0 bounce counts as hard and marks her address invalid; Alan's
                // category 1 bounce counts as soft.
                Assert.Equal((1, true), ((int)Get(org, "contact", Ada)["inx_hardbounce"], (bool)Get(org, "contact", Ada)["inx_emailinvalid"]));
                Assert.Equal(1, Get(org, "lead", Alan)["inx_softbounce"]);
                // The activity also counts Gone's soft bounce, though Gone has no CRM record,
                // giving 1 hard and 2 soft.
                Assert.Equal((1, 2), ((int)activity["inx_hardbounce"], (int)activity["inx_softbounce"]));
                Assert.Equal(Ada, Assert.Single(All(org, "task")).GetAttributeValue<EntityReference>("regardingobjectid").Id);

                var store = server.Platform.Store;
                // Grace matched nothing in CRM, so a lead is created for her. Its id and type "4"
                // are written back to 103.
                var lead = All(org, "lead").Single(l => l.GetAttributeValue<string>("emailaddress1") == "grace@example.org");
                Assert.Equal((true, "Hopper"), ((bool)lead["inx_webregistration"], (string)lead["lastname"]));
                Assert.Equal((lead.Id.ToString(), "4"), (store.Recipient(103).Get(store.AttrByName("GUID")), store.Recipient(103).Get(store.AttrByName("RecipientType"))));
                // Hedy matched the existing contact by e-mail, so no record is created. Her GUID
                // and type "2" are written back to 104.
                Assert.True((bool)Get(org, "contact", Hedy)["inx_webregistration"]);
                Assert.Equal((Hedy.ToString(), "2"), (store.Recipient(104).Get(store.AttrByName("GUID")), store.Recipient(104).Get(store.AttrByName("RecipientType"))));

                Assert.InRange((DateTime)Get(org, "inx_zaltetiaconfiguration", ConfigId)["inx_lastsyncdate"], DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            });
        }

        [Fact]
        public void Pass_RecipientsCrmDoesNotHave_AreLoggedAndSkipped_AndASecondPassAddsNothing()
        {
            var org = Org();
            var log = new Log();
            Pass(org, server =>
            {
                // After two passes the counts equal those of one pass, because events already
                // brought in are not brought in again.
                Assert.Equal(2, All(org, "email").Count());
                Assert.Single(All(org, "campaignresponse"));
                Assert.Single(All(org, "task"));
                Assert.Equal(1, Get(org, "lead", Alan)["inx_softbounce"]);
                Assert.Equal(2, Get(org, "campaignactivity", ActivityId)["inx_softbounce"]);
                Assert.Equal(2, All(org, "lead").Count());
            }, passes: 2, log: log);
            // Gone's click and bounce fail on the missing contact
            Assert.Equal(new[] { "Error processing click", "Error processing recipient bounce" }, log.Errors);
        }

        [Fact]
        public void Pass_AWebSignUpWithAnEmptyGuid_WhoBouncedAndUnsubscribed_DoesNotStopThePass()
        {
            var org = Org();
            Pass(org, server =>
            {
                // Grace's bounce raises the activity's count from 2 to 3, though it ties to no CRM
                // record.
                Assert.Equal(3, Get(org, "campaignactivity", ActivityId)["inx_softbounce"]);   // Grace's bounce counts on the activity only
                // Exactly one lead for Grace, so her row's GUID value did not make the pass create
                // a second one.
                Assert.Single(All(org, "lead"), l => l.GetAttributeValue<string>("emailaddress1") == "grace@example.org");
            }, arrange: store =>
            {
                store.Recipient(103).Set(store.AttrByName("GUID"), "");   // a web sign-up form sent an empty GUID
                // Dated relative to LastSync, like the platform's other events.
                store.Bounces.Add(new XBounce { Id = 53, RecipientId = 103, ListId = 10, MailingId = 20, Category = 1, Date = LastSync.AddMinutes(8), Email = "grace@example.org" });
                store.SubscriptionLog.Add(new XLog { Id = 61, Type = 2, ListId = 10, RecipientId = 103, Date = LastSync.AddHours(2), Email = "grace@example.org" });
            });
        }

        [Fact]
        public void SyncNeeded_UntilAPassStarts_ThenAfterTheInterval()
        {
            var sync = new Synchronizer(new OrganizationConfigurationElement { Name = "test", ServerUrl = "http://127.0.0.1:9", InstallationType = EInstallationType.OnPremise, Username = "u", Password = "p" });
            // No pass has started yet, so the check answers true.
            Assert.True(sync.SyncNeeded(5));
            Assert.ThrowsAny<Exception>(() => sync.Synchronize());   // a failed pass counts as a pass
            // Within the interval of 5 after that attempt, no pass is due.
            Assert.False(sync.SyncNeeded(5));
            // A zero interval is always due.
            Assert.True(sync.SyncNeeded(0));
        }

        /// <summary>
        /// Keeps only error messages, so the test can compare the exact list of errors.
        /// </summary>
        class Log : ILogProvider
        {
            public readonly List<string> Errors = new List<string>();
            public void Error(string message, Exception ex) => Errors.Add(message);
            public void Error(string message) => Errors.Add(message);
            public void ErrorFormat(string format, params object[] args) => Errors.Add(string.Format(format, args));
            public void Info(string message) { }
            public void Debug(string message) { }
            public void DebugFormat(string format, params object[] args) { }
            public void InfoFormat(string format, params object[] args) { }
            public void Fatal(string message) { }
            public void Fatal(string message, Exception ex) { }
            public void FatalFormat(string format, params object[] args) { }
        }
    }
}
