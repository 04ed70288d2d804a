using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Xunit;
using Zaltetia.CRM.SynchronizationService.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.WCF;
using Zaltetia.CRM.SynchronizationService.WinService;
using XproServer;

namespace Zaltetia.Tests
{
    /// <summary>The RecipientService hosted the way Zaltetia.CRM.exe hosts it (licence in force), and the work its
    /// requests do behind the licence check, over Hessian on the XproServer stand-in.</summary>
    public class RecipientServiceTests
    {
        [Fact]
        public void HostedAsTheServiceDoes_EachRequestEndsInTheLicenceFault()
        {
            // A free port for each run, so the listener cannot collide with another service.
            string url = "http://127.0.0.1:" + TestHost.FreePort() + "/Zaltetia.CRM/RecipientService";
            var service = TestHost.StartRecipientService(url);
            try
            {
                // As the Silverlight client sends it: the password encrypted as stored in CRM, no licence signature.
                Configuration Cfg() => new Configuration { ZaltetiaServerUrl = "http://127.0.0.1:9/", ZaltetiaUser = "api", ZaltetiaPassword = Cryptography.Encrypt("secret"), TechOrgName = "test" };
                var factory = new ChannelFactory<IRecipientService>(new BasicHttpBinding(), url);
                IRecipientService client = factory.CreateChannel();
                // All three request kinds go through the one Execute operation, and each must end
                // in the licence fault.
                foreach (ZaltetiaRequest request in new ZaltetiaRequest[] {
                    new SynchronizeRecipientsRequest { Configuration = Cfg(), ListId = 10, MarketingList = new MarketingList { Name = "Members" }, Recipients = new[] { new Recipient { Email = "ada@example.org" } } },
                    new RetrieveReportRequest { Configuration = Cfg(), ListId = 10, ReportLocale = "en-US", ReportTimezone = "Europe/Berlin" },
                    new DeleteMarketingListRequest { Configuration = Cfg(), ListId = 10, MarketingList = new MarketingList { Name = "Members" } } })
                {
                    // The fault reaches the client typed as VallaVoFault, with the licence text as
                    // its message.
                    Assert.Equal("License not valid", Assert.Throws<FaultException<VallaVoFault>>(() => client.Execute(request)).Message);
                }
                // The channel factory is closed only when every request failed as expected. The
                // finally block stops the service either way.
                factory.Close();
            }
            finally
            {
                // Runs even when an assertion fails, so the hosted service never outlives the
                // test.
                service.StopAll();
            }
        }

        // Behind the licence check: the adapter the requests create, without its constructor, on a Hessian session.
        const string PlatformState = @"<XproData><User Name='api' Password='secret' />
  <List Id='10' Name='Spring'><Feature>10000</Feature><Feature>10001</Feature></List>
  <Attribute Id='3' Name='subscription_10' DataType='10' AttrType='2' ListId='10' FeatureId='10000' />
  <Attribute Id='4' Name='GUID' DataType='1' MaxLength='80' /><Attribute Id='5' Name='RecipientType' DataType='2' />
  <Attribute Id='6' Name='LASTNAME' DataType='1' MaxLength='100' />
  <Recipient Id='101'><Value Name='email'>ada@example.org</Value><Value Name='subscription_10'>2024-05-01T09:30:00</Value></Recipient>
  <Mailing Id='20' ListId='10' State='64' ContentType='1' Name='May news' Subject='News' Created='2024-05-02T08:00:00' Modified='2024-05-02T08:30:00' Sent='2024-05-02T10:00:00' />
</XproData>";

        /// <summary>
        /// Each job gets its own platform and Hessian session, both disposed after the job.
        /// </summary>
        static void OnPlatform(Action<ZaltetiaAdapter, Store> job)
        {
            using (var server = TestHost.StartPlatform(PlatformState))
            using (var za = TestHost.Adapter(server, hessian: true))
                job(za, server.Platform.Store);
        }

        [Fact]
        public void BehindTheCheck_SynchronizeRecipients_WritesThemIntoTheList() => OnPlatform((za, store) =>
        {
            var id = Guid.NewGuid();
            var alan = new Recipient { Id = id, Email = "alan@example.org", RecipientType = RecipientType.Lead };
            alan.Attributes["LASTNAME"] = "Turing";
            za.SynchronizeRecipients(10, Guid.NewGuid(), new MarketingList { Name = "Members" }, new[] { alan });
            var row = store.Recipients.Single(r => r.Get(store.EmailAttr) == "alan@example.org");
            Assert.True(store.InList(row, 10));
            // The mapped value, the CRM id and the type are all written. Lead is stored as "4".
            Assert.Equal(new[] { "Turing", id.ToString(), "4" }, new[] { "LASTNAME", "GUID", "RecipientType" }.Select(a => row.Get(store.AttrByName(a))));
        });

        [Fact]
        public void BehindTheCheck_RetrieveReport_ReturnsTheSentMailingsReportAsBase64() => OnPlatform((za, store) =>
        {
            // The report arrives as Base64. Decoding it as ISO-8859-1 maps each byte to one
            // character, so the PDF header and text can be matched as strings.
            string pdf = Encoding.GetEncoding("ISO-8859-1").GetString(Convert.FromBase64String(za.RetrieveReport(10, "en-US", "Europe/Berlin")));
            Assert.StartsWith("%PDF-1.4", pdf);
            // PDF text strings escape their parentheses, hence "\\(20\\)". Mailing 20 is the sent
            // one on list 10.
            Assert.Contains("(Mailing: May news \\(20\\))", pdf);
        });

        [Fact]
        public void BehindTheCheck_DeleteFilter_EmptiesTheListButKeepsTheRecipients() => OnPlatform((za, store) =>
        {
            // Only list 10's subscriptions go.
            za.DeleteFilter(10, Guid.NewGuid(), new MarketingList { Name = "Members" });
            Assert.DoesNotContain(store.Recipients, r => store.InList(r, 10));
            // Recipient 101 is still on the platform, though no longer in list 10.
            Assert.NotNull(store.Recipient(101));
        });

        [Fact]
        public void BehindTheCheck_AListUnknownToThePlatform_IsRefused() => OnPlatform((za, store) =>
            Assert.Throws<ListNotFoundException>(() => za.SynchronizeRecipients(77, Guid.NewGuid(), new MarketingList(), new[] { new Recipient { Email = "x@example.org" } })));
    }
}
