/*
 * Drives the Silverlight client's view models end to end. InCrm starts the RecipientService on a
 * free loopback port, fills an in-memory CRM store with a configuration, field mappings, a
 * campaign activity and its marketing lists, and serves that store through an
 * OrganizationServiceHost on a second port. It then points the static HtmlPage at the web resource
 * opened on the activity and runs the test body. Each view model begins loading when it is built,
 * so the tests poll with SpinWait until a command becomes executable or LastError is set. Calls
 * that reach the RecipientService end in the licence fault the tests assert.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using CrmStandIn;
using Microsoft.Xrm.Sdk;
using Xunit;
using Zaltetia.CRM.SynchronizationService.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizeRecipients;
using Zaltetia.CRM.SynchronizeRecipients.HandledExceptions;

namespace Zaltetia.Tests
{
    /// <summary>The Silverlight client's jobs from its own code, against the CRM stand-in's web endpoint and the
    /// RecipientService hosted as the Windows service does it (licence in force).</summary>
    public class SilverlightClientTests
    {
        /// <summary>
        /// Upper bound in milliseconds for each SpinWait poll. SpinUntil returns false on timeout
        /// rather than throwing, so a stalled client shows up as a failure in the asserts that
        /// follow.
        /// </summary>
        const int Timeout = 10000;


        /// <summary>CRM holds an active configuration pointing at the RecipientService, field mappings for contacts, for leads and
        /// for both, and a campaign activity with two lists: the static "Spring" has a contact with e-mail and one without, and
        /// the dynamic "Engines" selects leads by its query; another activity's list stands apart.
        /// The page is the web resource opened on that activity.</summary>
        static void InCrm(Action<InMemoryOrganizationService, Guid> job)
        {
            // This URL goes into the configuration record below, which is how the client finds the
            // RecipientService.
            string url = "http://127.0.0.1:" + TestHost.FreePort() + "/Zaltetia.CRM/RecipientService";
            var service = TestHost.StartRecipientService(url);
            var crm = new InMemoryOrganizationService();
            // statecode 0 makes this the active configuration. The password is stored as
            // Cryptography.Encrypt leaves it, not in plain text.
            var config = crm.Create(new Entity("inx_zaltetiaconfiguration") { ["statecode"] = new OptionSetValue(0), ["inx_name"] = "Zaltetia",
                ["inx_recipientserviceendpointaddress"] = url, ["inx_zaltetiaserverurl"] = "http://127.0.0.1:9/", ["inx_zaltetiauser"] = "api",
                ["inx_zaltetiapassword"] = Cryptography.Encrypt("secret") });
            // Each tuple holds the CRM attribute, the platform name, inx_type and inx_entity. The
            // second test's expected recipients show the split: the contact carries LASTNAME and
            // CONTACTBY, and the lead carries COMPANY and CONTACTBY. So lastname maps contacts
            // only, companyname leads only, and the entity 0 row maps both.
            foreach (var (crmName, name, type, entity) in new[] { ("lastname", "LASTNAME", 121550000, 121550001), ("companyname", "COMPANY", 121550000, 121550002), ("preferredcontactmethodcode", "CONTACTBY", 121550001, 0) })
            {
                var mapping = new Entity("inx_zaltetiafieldmapping") { ["statecode"] = new OptionSetValue(0), ["inx_zaltetiaconfigurationid"] = new EntityReference("inx_zaltetiaconfiguration", config),
                    ["inx_name"] = crmName, ["inx_zaltetianame"] = name, ["inx_type"] = new OptionSetValue(type) };
                // The entity 0 row gets no inx_entity at all, rather than a zero value.
                if (entity != 0) mapping["inx_entity"] = new OptionSetValue(entity);   // none: every kind of member
                crm.Create(mapping);
            }
            var activity = crm.Create(new Entity("campaignactivity") { ["subject"] = "May news", ["inx_listid"] = 10 });
            // Spring is tied to the page's activity. Autumn is tied to a fresh Guid that no
            // activity record has, so its members must never appear. Each list gets one contact
            // with an e-mail and one without.
            foreach (var (name, email, activityId) in new[] { ("Spring", "ada@example.org", activity), ("Autumn", "eve@example.org", Guid.NewGuid()) })
            {
                // The second test expects RecipientType Contact for this static shape
                // (createdfromcode 2, type false) and Lead for Engines (4, true).
                var list = crm.Create(new Entity("list") { ["listname"] = name, ["createdfromcode"] = new OptionSetValue(2), ["type"] = false });
                crm.Create(new Entity("campaignactivityitem") { ["itemid"] = list, ["campaignactivityid"] = new EntityReference("campaignactivity", activityId) });
                foreach (var contact in new[] { new Entity("contact") { ["emailaddress1"] = email, ["lastname"] = name + "'s", ["preferredcontactmethodcode"] = new OptionSetValue(2) }, new Entity("contact") { ["lastname"] = "No e-mail" } })
                    crm.Create(new Entity("listmember") { ["entityid"] = new EntityReference("contact", crm.Create(contact)), ["listid"] = new EntityReference("list", list) });
            }
            // The dynamic list gets no listmember rows; its members come only from this FetchXML,
            // which selects active leads whose companyname ends in "engines".
            var engines = crm.Create(new Entity("list") { ["listname"] = "Engines", ["createdfromcode"] = new OptionSetValue(4), ["type"] = true, ["query"] = "<fetch><entity name='lead'><attribute name='leadid' />"
                + "<filter type='and'><condition attribute='statecode' operator='eq' value='0' /><condition attribute='companyname' operator='like' value='%engines' /></filter></entity></fetch>" });
            crm.Create(new Entity("campaignactivityitem") { ["itemid"] = engines, ["campaignactivityid"] = new EntityReference("campaignactivity", activity) });
            // Of these three leads, the first matches the query and has an e-mail. The second
            // matches but has no e-mail, so it is dropped. The third fails the like condition.
            // Only the first is expected.
            crm.Create(new Entity("lead") { ["emailaddress1"] = "charles@example.org", ["companyname"] = "Analytical Engines" });
            crm.Create(new Entity("lead") { ["companyname"] = "Difference Engines" });
            crm.Create(new Entity("lead") { ["emailaddress1"] = "joseph@example.org", ["companyname"] = "Looms" });
            int port = TestHost.FreePort();
            try
            {
                using (new OrganizationServiceHost(crm, port))
                {
                    HtmlPage.Document.DocumentUri = new Uri("http://127.0.0.1:" + port + "/org/WebResources/inx_/client.html");
                    HtmlPage.Document.QueryString["orgname"] = "org";
                    HtmlPage.Document.QueryString["id"] = activity.ToString("B");
                    job(crm, activity);
                }
            }
            finally
            {
                // Runs even when the job throws. By then the OrganizationServiceHost has already
                // been disposed by its using.
                service.StopAll();
            }
        }

        [Fact]
        public void GetReport_ShowsTheLicenceFaultAndSavesNoNote() => InCrm((crm, activity) =>
        {
            // The handler below stands in for the bindings. If a property changes on any thread
            // but the dispatcher's, the raising code gets an exception.
            var page = new RetrieveReportViewModel();
            // as the page's bindings do: the view model raises without a null check, and a binding refuses a change off the UI thread
            page.PropertyChanged += (s, e) => { if (Thread.CurrentThread.Name != "UI") throw new UnauthorizedAccessException("Invalid cross-thread access."); };
            // Loading is finished when the command can execute or an error has been recorded.
            SpinWait.SpinUntil(() => page.RetrieveReportCommand.CanExecute(null) || page.LastError != null, Timeout);
            Assert.Null(page.LastError);
            Assert.True(page.RetrieveReportCommand.CanExecute(null));
            // The command runs on the Dispatcher's "UI" thread, so the changes it raises pass the
            // thread check above.
            Deployment.Current.Dispatcher.BeginInvoke(() => page.RetrieveReportCommand.Execute(null));   // the button's click
            SpinWait.SpinUntil(() => page.ResultMessage != null || page.LastError != null, Timeout);
            // The report fails on the licence check, so no annotation record may be written.
            Assert.Contains("License not valid", page.LastError);
            Assert.DoesNotContain(crm.Records, e => e.LogicalName == "annotation");
        });

        [Fact]
        public void SynchronizeMembers_LoadsTheListsMembersWithEMail_AndSendsThemIntoTheLicenceFault() => InCrm((crm, activity) =>
        {
            var page = new MainViewModel();
            SpinWait.SpinUntil(() => page.SynchronizeRecipientsCommand.CanExecute(null) || page.LastError != null, Timeout);
            Assert.Null(page.LastError);
            // Spring is static, Engines dynamic (its query drops Joseph); members without e-mail are left out
            Assert.Equal(new[] { "Spring Contact: contact ada@example.org LASTNAME=Spring's CONTACTBY=2", "Engines Lead: lead charles@example.org COMPANY=Analytical Engines CONTACTBY=" },
                page.MarketingLists.Select(l => l.Name + " " + l.RecipientType + ": " + string.Join("; ", l.Recipients.Select(r =>
                    r.EntityName + " " + r.Email + " " + string.Join(" ", r.Attributes.Select(a => a.Key + "=" + a.Value))))));
            // Recipient ids must be those of the contact and lead records carrying the same
            // e-mail, not those of the listmember rows.
            Assert.All(page.MarketingLists.SelectMany(l => l.Recipients), r => Assert.Contains(crm.Records, e => e.Id == r.Id && e.GetAttributeValue<string>("emailaddress1") == r.Email));

            // This command runs straight from the test thread. IsBusy going false marks the end of
            // the call.
            page.SynchronizeRecipientsCommand.Execute(null);
            SpinWait.SpinUntil(() => !page.IsBusy, Timeout);
            Assert.Contains("License not valid", page.LastError);
            // After the fault the command is usable again.
            Assert.True(page.SynchronizeRecipientsCommand.CanExecute(null));
        });

        [Fact]
        public void AnActivityWithoutMarketingLists_ShowsMembersNotFound() => InCrm((crm, activity) =>
        {
            // Repoints the page at an activity with no campaignactivityitem, before the view model
            // reads the query string. Neither list attaches to it.
            HtmlPage.Document.QueryString["id"] = crm.Create(new Entity("campaignactivity") { ["inx_listid"] = 11 }).ToString("B");
            var page = new MainViewModel();
            SpinWait.SpinUntil(() => page.LastError != null, Timeout);
            Assert.Equal(new MembersNotFoundException().Message, page.LastError);
            // With no members loaded, synchronization stays disabled.
            Assert.False(page.SynchronizeRecipientsCommand.CanExecute(null));
        });
    }
}
