using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Browser;
using CrmStandIn;
using Microsoft.Xrm.Sdk;
using Xunit;
using Zaltetia.CRM.SynchronizationService.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.WCF;
using Zaltetia.CRM.SynchronizationService.WinService;
using Zaltetia.CRM.SynchronizeRecipients;
using Zaltetia.CRM.SynchronizeRecipients.Adapters;
using Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference;
using X = zenlaFen.Xrm.Sdk.Silverlight;

namespace Zaltetia.Tests
{
    /// <summary>Job 6: the Silverlight client's jobs from its own code, against the CRM stand-in's web endpoint and the
    /// RecipientService hosted as the Windows service does it (licence in force).</summary>
    public class SilverlightClientTests
    {
        const int Timeout = 10000;


        /// <summary>CRM holds an active configuration pointing at the RecipientService, one field mapping, and a campaign
        /// activity whose list "Spring" has a contact with e-mail and one without; another list's member stands apart.
        /// The page is the web resource opened on that activity.</summary>
        static void InCrm(Action<InMemoryOrganizationService, Guid> job)
        {
            string url = "http://127.0.0.1:" + TestHost.FreePort() + "/Zaltetia.CRM/RecipientService";
            var service = TestHost.StartRecipientService(url);
            var crm = new InMemoryOrganizationService();
            var config = crm.Create(new Entity("inx_zaltetiaconfiguration") { ["statecode"] = new OptionSetValue(0), ["inx_name"] = "Zaltetia",
                ["inx_recipientserviceendpointaddress"] = url, ["inx_zaltetiaserverurl"] = "http://127.0.0.1:9/", ["inx_zaltetiauser"] = "api",
                ["inx_zaltetiapassword"] = Cryptography.Encrypt("secret") });
            crm.Create(new Entity("inx_zaltetiafieldmapping") { ["statecode"] = new OptionSetValue(0), ["inx_zaltetiaconfigurationid"] = new EntityReference("inx_zaltetiaconfiguration", config),
                ["inx_name"] = "lastname", ["inx_zaltetianame"] = "LASTNAME", ["inx_type"] = new OptionSetValue(121550000), ["inx_entity"] = new OptionSetValue(121550001) });
            var activity = crm.Create(new Entity("campaignactivity") { ["subject"] = "May news", ["inx_listid"] = 10 });
            foreach (var (name, email, activityId) in new[] { ("Spring", "ada@example.org", activity), ("Autumn", "eve@example.org", Guid.NewGuid()) })
            {
                var list = crm.Create(new Entity("list") { ["listname"] = name, ["createdfromcode"] = new OptionSetValue(2), ["type"] = false });
                crm.Create(new Entity("campaignactivityitem") { ["itemid"] = list, ["campaignactivityid"] = new EntityReference("campaignactivity", activityId) });
                foreach (var contact in new[] { new Entity("contact") { ["emailaddress1"] = email, ["lastname"] = name + "'s" }, new Entity("contact") { ["lastname"] = "No e-mail" } })
                    crm.Create(new Entity("listmember") { ["entityid"] = new EntityReference("contact", crm.Create(contact)), ["listid"] = new EntityReference("list", list) });
            }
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
                service.StopAll();
            }
        }

        static T Wait<T>(Action<AsyncCallback> begin, Func<IAsyncResult, T> end)
        {
            IAsyncResult result = null;
            var done = new ManualResetEvent(false);
            begin(r => { result = r; done.Set(); });
            Assert.True(done.WaitOne(Timeout));
            return end(result);
        }

        [Fact]
        public void Job6A_GetReport_ShowsTheLicenceFaultAndSavesNoNote() => InCrm((crm, activity) =>
        {
            var page = new RetrieveReportViewModel();
            page.PropertyChanged += delegate { };   // as the page's bindings do; the view model raises without a null check
            SpinWait.SpinUntil(() => page.RetrieveReportCommand.CanExecute(null) || page.LastError != null, Timeout);
            Assert.Null(page.LastError);
            Assert.True(page.RetrieveReportCommand.CanExecute(null));
            page.RetrieveReportCommand.Execute(null);
            SpinWait.SpinUntil(() => page.ResultMessage != null || page.LastError != null, Timeout);
            Assert.Contains("License not valid", page.LastError);
            Assert.DoesNotContain(crm.Records, e => e.LogicalName == "annotation");
        });

        [Fact]
        public void Job6B_SynchronizeMembers_SendsTheListsMembersWithEMail_AndGetsTheLicenceFault() => InCrm((crm, activity) =>
        {
            var helper = new CrmHelperBase();
            var configurations = new ZaltetiaConfigurationAdapter(helper);
            var activities = new CampaignActivityAdapter(helper);
            var lists = new ListAdapter(helper);
            var config = Wait(cb => configurations.BeginRetrieveConfiguration(cb, null), configurations.EndRetrieveConfiguration);
            int listId = Wait(cb => activities.BeginRetrieve(activity, cb, null), activities.EndRetrieve).GetInteger("inx_listid");
            var list = Assert.Single(Wait(cb => activities.BeginRetrieveLists(new CampaignActivityAdapter.RetrieveListsRequest { Id = activity,
                PageInfo = new X.PagingInfo { Count = 50, PageNumber = 1 } }, cb, null), activities.EndRetrieveLists).Entities);
            var membersQuery = new ListAdapter.RetrieveMembersQueryRequest("contact") { Id = list.Id, PageInfo = new X.PagingInfo { Count = 50, PageNumber = 1 } };
            foreach (var mapping in config.Attributes) membersQuery.ColumnSet.AddColumn(mapping.CrmName);
            var query = Wait(cb => lists.BeginRetrieveMembersQuery(membersQuery, cb, null), ListAdapter.EndRetrieveMembersQuery);
            var members = Wait(cb => lists.BeginRetrieveMembers(new ListAdapter.RetrieveMembersRequest("contact") { Query = query }, cb, null), ListAdapter.EndRetrieveMembers);
            var marketingList = new MyMarketingList { Id = list.Id, EntityName = "list", Name = list.GetString("listname"), RecipientType = RecipientType.Contact,
                Recipients = new ObservableCollection<Recipient>(members.Entities.Select(m =>
                {
                    var recipient = new Recipient { Id = m.Id, EntityName = "contact", Email = m.GetString("emailaddress1"), RecipientType = RecipientType.Contact };
                    foreach (var mapping in config.Attributes) recipient.Attributes[mapping.ZaltetiaName] = m.GetString(mapping.CrmName);
                    return recipient;
                })) };
            var request = new SynchronizeRecipientsRequest { Configuration = config, MarketingList = marketingList.MarketingList, Recipients = marketingList.Recipients,
                ListId = listId, CampaignActivityId = activity };
            Assert.Equal(new[] { "ada@example.org LASTNAME=Spring's" }, request.Recipients.Select(r => r.Email + " " + string.Join(",", r.Attributes.Select(a => a.Key + "=" + a.Value))));

            Exception error = null;
            var done = new ManualResetEvent(false);
            var client = RecipientServiceClientWrapper.CreateRecipientServiceClient(config);
            client.ExecuteCompleted += (s, e) => { error = e.Error; done.Set(); };
            client.ExecuteAsync(request, null);
            Assert.True(done.WaitOne(Timeout));
            Assert.Equal("License not valid", error?.Message);
        });
    }
}
