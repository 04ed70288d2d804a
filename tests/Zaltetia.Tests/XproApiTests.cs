using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Bounce;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.Api.Mailing;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api.Reporting;
using Xunit;

namespace Zaltetia.Tests
{
    /// <summary>The XproServer stand-in, in process on a free 127.0.0.1 port, over a data file written here.</summary>
    public class XproFixture : IDisposable
    {
        /// <summary>
        /// These are the GUID attribute values of recipients 101 and 102, which the bounce and
        /// subscription-log checks read back.
        /// </summary>
        public const string G101 = "2f1c1b38-1f2e-4d8a-9a43-0c8a3e1f5b01", G102 = "7b0e6a52-3c4d-4e5f-8a9b-1c2d3e4f5a02";
        /// <summary>
        /// Recipient 101 is subscribed to list 10 and has a GUID. Recipient 102 has a GUID but no
        /// subscription. Recipient 103 is subscribed with no GUID, so it is the one member the
        /// IS_EMPTY filter finds on list 10. Click 42 is dated before Since, so the click reading
        /// drops it.
        /// </summary>
        private const string Data = @"<XproData>
  <User Name='api' Password='secret' />
  <List Id='10' Name='Newsletter' Created='2024-05-01T09:00:00'><Feature>10000</Feature><Feature>10001</Feature>
    <Property Id='11' Name='sender-address'>news@example.com</Property><Property Id='12' Name='reply-address' /></List>
  <List Id='13' Name='Soap list' Created='2024-05-01T09:00:00'><Feature>10000</Feature></List>
  <List Id='14' Name='Hessian list' Created='2024-05-01T09:00:00'><Feature>10000</Feature></List>
  <Attribute Id='1' Name='id' DataType='2' AttrType='4' />
  <Attribute Id='2' Name='email' DataType='1' AttrType='3' MaxLength='255' />
  <Attribute Id='3' Name='subscription_10' DataType='10' AttrType='2' ListId='10' FeatureId='10000' />
  <Attribute Id='4' Name='GUID' DataType='1' MaxLength='80' />
  <Attribute Id='5' Name='RecipientType' DataType='2' />
  <Attribute Id='6' Name='firstname' DataType='1' MaxLength='100' />
  <Attribute Id='7' Name='subscription_13' DataType='10' AttrType='2' ListId='13' FeatureId='10000' />
  <Attribute Id='8' Name='subscription_14' DataType='10' AttrType='2' ListId='14' FeatureId='10000' />
  <Recipient Id='101'><Value Name='email'>ada@example.com</Value><Value Name='subscription_10'>2024-05-01T09:30:00</Value>
    <Value Name='GUID'>" + G101 + @"</Value><Value Name='RecipientType'>2</Value><Value Name='firstname'>Ada</Value></Recipient>
  <Recipient Id='102'><Value Name='email'>alan@example.com</Value><Value Name='GUID'>" + G102 + @"</Value><Value Name='RecipientType'>4</Value></Recipient>
  <Recipient Id='103'><Value Name='email'>grace@example.com</Value><Value Name='subscription_10'>2024-05-03T12:00:00</Value></Recipient>
  <Mailing Id='20' ListId='10' State='64' ContentType='2' Name='May news' Subject='News for [%firstname%]' Created='2024-05-02T08:00:00' Modified='2024-05-02T08:30:00' Sent='2024-05-02T10:00:00'>
    <PlainText>Hello [%firstname%], see https://example.com/offer</PlainText><HtmlText>&lt;a href='https://example.com/offer'&gt;offer&lt;/a&gt;</HtmlText></Mailing>
  <Link Id='30' MailingId='20' Type='0' Name='offer' Url='https://example.com/offer' />
  <Link Id='31' MailingId='20' Type='1' Name='unsubscribe' Url='https://example.com/unsubscribe' />
  <Click Id='40' LinkId='30' RecipientId='101' Date='2024-05-02T11:15:00' />
  <Click Id='41' LinkId='31' RecipientId='102' Date='2024-05-02T12:00:00' />
  <Click Id='42' LinkId='30' RecipientId='101' Date='2024-05-01T12:00:00' />
  <Bounce Id='50' RecipientId='101' ListId='10' MailingId='20' Category='1' Date='2024-05-02T10:05:00' Email='ada@example.com' />
  <LogEntry Id='60' Type='2' ListId='10' RecipientId='102' Date='2024-05-02T12:00:05' Email='alan@example.com' />
</XproData>";
        private readonly XproServer.Server server;
        /// <summary>
        /// The server reads this temporary data file. Dispose deletes it after the server stops.
        /// </summary>
        private readonly string file = Path.GetTempFileName();
        public readonly string Url;

        public XproFixture()
        {
            File.WriteAllText(file, Data);
            // FreePort releases the port it probed before Start binds it.
            server = XproServer.Server.Start(TestHost.FreePort(), file);
            Url = server.Url;
        }

        public Session Login(bool hessian = false) => Session.CreateRemoteSession(hessian ? Url.Replace("http://", "hessian://") : Url, "api", "secret");

        public void Dispose()
        {
            // The server is stopped before its data file is deleted.
            server.Dispose();
            File.Delete(file);
        }
    }

    /// <summary>The platform's jobs through the API as ZaltetiaAdapter uses it, over SOAP and, for those the WCF
    /// requests use, over Hessian.</summary>
    public class XproApiTests : IClassFixture<XproFixture>
    {
        /// <summary>
        /// The cut-off for the after-date reads. The bounce, clicks 40 and 41 and log entry 60 fall
        /// after it, and click 42 falls before.
        /// </summary>
        private static readonly TDatetime Since = new TDatetime(new DateTime(2024, 5, 2, 10, 0, 0));
        private readonly XproFixture f;
        public XproApiTests(XproFixture f) { this.f = f; }

        private static void Run(Session s, Action<Session> job)
        {
            // Closes the session even when an assertion throws, so a failing test leaves no open
            // session on the shared server.
            try { job(s); } finally { s.Close(); }
        }

        /// <summary>
        /// Get returns the base context type, so the cast relies on the id naming a list.
        /// </summary>
        private static ListContext List(Session s, int id) => (ListContext)s.GetListContextManager().Get(id);

        /// <summary>
        /// For each e-mail, queues a new recipient and four writes. Firstname is its first two
        /// characters, the subscription to lc is stamped now, GUID is "guid-" plus the e-mail, and
        /// RecipientType is 2. All of it runs as one batch, giving five result codes per recipient:
        /// two e-mails give 10.
        /// </summary>
        private static int[] Write(Session s, RecipientContext rc, ListContext lc, params string[] emails)
        {
            RecipientMetaData meta = rc.GetMetaData();
            BatchChannel batch = rc.CreateBatchChannel();
            foreach (string email in emails)
            {
                batch.CreateRecipient(email, true);
                batch.Write(meta.GetUserAttribute("firstname"), email.Substring(0, 2));
                batch.Write(meta.GetSubscriptionAttribute(lc), new TDatetime(DateTime.Now));
                batch.Write(meta.GetUserAttribute("GUID"), "guid-" + email);
                batch.Write(meta.GetUserAttribute("RecipientType"), new TInteger(2));
            }
            return batch.ExecuteBatch();
        }

        private static string ReadReport(Session s, OutputFormat format)
        {
            // Asks for the MailingDetailOverview report of mailing 20 on list 10, formatted with
            // the en-US culture and the Europe/Berlin time zone.
            ReportRequest request = new ReportRequest("MailingDetailOverview", format, "en-US", "Europe/Berlin");
            request.PutParameter("listid", 10);
            request.PutParameter("mailingid", 20);
            DownloadableResult result = s.GetReportEngine().Generate(request, false).FetchDownloadableResult();
            Stream st = result.GetInputStream();
            MemoryStream bytes = new MemoryStream();
            byte[] segment = new byte[256];
            // Reads the stream in 256-byte pieces until Read returns 0.
            for (int n; (n = st.Read(segment, 0, segment.Length)) > 0;) bytes.Write(segment, 0, n);
            st.Close();
            // ISO-8859-1 maps each byte to one character, so the PDF's bytes reach the string
            // unchanged for the text asserts.
            return Encoding.GetEncoding("ISO-8859-1").GetString(bytes.ToArray());
        }

        /// <summary>
        /// The server runs in this process, so its time must lie within a minute of the local
        /// clock.
        /// </summary>
        [Fact]
        public void Session_logs_in_and_reads_the_server_time() => Run(f.Login(), s =>
            Assert.InRange(s.GetServerTime().GetDatetime().value, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1)));

        [Fact]
        public void Session_logs_in_with_the_soap_prefix_on_the_url() => Run(Session.CreateRemoteSession(f.Url.Replace("http://", "soap://"), "api", "secret"), s =>
            Assert.NotNull(s.GetServerTime()));

        [Fact]
        public void List_is_created_found_by_name_and_its_properties_set() => Run(f.Login(), s =>
        {
            StandardListContext lc = s.GetListContextManager().CreateStandardList();
            lc.UpdateName("Spring campaign");
            // The description uses the same prefix TestHost sets as CAMPAIGN_ACTIVITY_PREFIX. Name
            // and description are only kept once CommitUpdate runs.
            lc.UpdateDescription("CampaignActivity: 16451ce4-c4b8-e011-ab0d-000c2997c677");
            lc.CommitUpdate();
            lc.EnableFeature(Features.SUBSCRIPTION_FEATURE_ID);
            lc.EnableFeature(Features.MAILING_FEATURE_ID);
            Com.Zaltetia.Xpro.Api.Property.Property sender = lc.FindProperty("sender-address");
            sender.UpdateInternalValue("spring@example.com");
            sender.CommitUpdate();

            // Found again by name, the list must show the same id, description, mailing feature
            // and sender address. Because the subscription feature is on, it must also have a
            // subscription attribute.
            ListContext found = s.GetListContextManager().FindByName("Spring campaign");
            Assert.Equal(lc.GetId(), found.GetId());
            Assert.StartsWith("CampaignActivity: ", found.GetDescription());
            Assert.True(found.IsFeatureEnabled(Features.MAILING_FEATURE_ID));
            Assert.Equal("spring@example.com", found.FindProperty("sender-address").GetInternalValue());
            Assert.NotNull(s.CreateRecipientContext().GetMetaData().GetSubscriptionAttribute(found));
            s.GetAttributeManager().Create("Segment", DataType.STRING, 40);
            // A second attribute with the same name is refused with NameException.
            Assert.Throws<NameException>(() => s.GetAttributeManager().Create("Segment", DataType.STRING, 40));
            Assert.Equal(DataType.STRING, s.CreateRecipientContext().GetMetaData().GetUserAttribute("Segment").GetDataType());
            StandardListContext twin = s.GetListContextManager().CreateStandardList();
            twin.UpdateName("Spring campaign");
            // A duplicate list name is refused at CommitUpdate with UpdateException, not at
            // UpdateName.
            Assert.Throws<UpdateException>(() => twin.CommitUpdate());
        });

        [Fact]
        public void Recipients_are_batch_written_with_attributes_and_read_back_by_filter() => Run(f.Login(), s =>
        {
            ListContext lc = List(s, 13);
            RecipientContext rc = s.CreateRecipientContext();
            RecipientMetaData meta = rc.GetMetaData();
            int[] codes = Write(s, rc, lc, "bea@example.com", "bob@example.com");
            Assert.Equal(10, codes.Length);
            // The first code is expected to be positive. The next four, one per write of the first
            // recipient, must be RESULT_COMMITTED.
            Assert.True(codes[0] > 0 && codes.Skip(1).Take(4).All(c => c == BatchChannelResult.RESULT_COMMITTED));

            // Both new recipients are on list 13 with GUIDs starting "guid-b", and none of list
            // 13's members has an empty GUID.
            RecipientRowSet rows = rc.Select(lc, "Column(\"GUID\") LIKE \"guid-b%\"");
            Assert.Equal(2, rows.GetRowCount());
            RecipientRowSet bob = rc.Select("email = \"bob@example.com\"");
            Assert.True(bob.Next());
            Assert.Equal("guid-bob@example.com", bob.GetString(meta.GetUserAttribute("GUID")));
            Assert.Equal(2, bob.GetInteger(meta.GetUserAttribute("RecipientType")).value);
            Assert.Equal(0, rc.Select(lc, "Column(\"GUID\") IS_EMPTY").GetRowCount());

            // a value of the wrong type is refused and queues nothing; the caller goes on with the next write
            BatchChannel batch = rc.CreateBatchChannel();
            batch.SelectRecipient("bob@example.com");
            // The integer attribute refuses a string before anything is queued.
            Assert.Throws<InvalidCastException>(() => batch.Write(meta.GetUserAttribute("RecipientType"), "3"));
            batch.Write(meta.GetUserAttribute("GUID"), "guid-robert");
            // Only SelectRecipient and the accepted GUID write were queued, so there are 2 codes.
            // RecipientType stays 2, as read below.
            Assert.Equal(2, batch.ExecuteBatch().Length);
            bob = rc.Select("email = \"bob@example.com\"");
            Assert.True(bob.Next());
            Assert.Equal("guid-robert", bob.GetString(meta.GetUserAttribute("GUID")));
            Assert.Equal(2, bob.GetInteger(meta.GetUserAttribute("RecipientType")).value);
            rc.Close();
        });

        [Fact]
        public void Sent_mailing_of_a_list_is_found_and_built() => Run(f.Login(), s =>
        {
            MailingManager mm = s.GetMailingManager();
            Com.Zaltetia.Xpro.Api.Mailing.Mailing draft = mm.CreateMailing(List(s, 10));
            draft.SetContentHandler(typeof(PlainTextContentHandler));
            draft.UpdateName("June news");
            draft.UpdateSubject("June news");
            draft.CommitUpdate();
            // The new draft must get an id. The select below must still find only mailing 20, the
            // data file's one mailing in state 64.
            Assert.NotEqual(0, draft.GetId());

            BOResultSet sent = mm.Select(List(s, 10), 64, 18, 1);
            Assert.Equal(1, sent.Size());
            MailingRenderer renderer = mm.CreateRenderer();
            // The mailing is parsed in ARCHIVE mode and built with -2. Its [%firstname%]
            // placeholders come out empty, giving "News for " and a plain text without a name.
            renderer.Parse(sent.Get(0).GetId(), BuildMode.ARCHIVE);
            MailContent content = renderer.Build(-2);
            sent.Close();
            Assert.Equal("News for ", content.GetSubject());
            Assert.Equal("Hello , see https://example.com/offer", content.GetPlainText());
            Assert.Contains("<a href='https://example.com/offer'>", content.GetHtmlText());
        });

        [Fact]
        public void Bounces_clicks_unsubscriptions_and_web_registrations_after_a_date_are_read() => Run(f.Login(), s =>
        {
            RecipientContext rc = s.CreateRecipientContext();
            RecipientMetaData meta = rc.GetMetaData();
            // GUID, RecipientType and e-mail. The bounce and log reads take the first two; the
            // click read takes all three.
            Attr[] cols = { meta.GetUserAttribute("GUID"), meta.GetUserAttribute("RecipientType"), meta.GetEmailAttribute() };

            BOResultSet bounces = s.GetBounceManager().SelectAfter(Since, rc, cols.Take(2).ToArray());
            Assert.Equal(1, bounces.Size());
            Bounce bounce = (Bounce)bounces.Get(0);
            // The one bounce after Since is category 1 on list 10, for recipient 101. Its GUID and
            // RecipientType come back through the requested columns.
            Assert.Equal((1, 10, XproFixture.G101, 2), (bounce.GetCategory(), bounce.GetListId(), bounce.GetString(cols[0]), bounce.GetInteger(cols[1]).value));

            var clicks = new List<string>();
            // Mailing 20's links come in order: offer (30), then unsubscribe (31).
            LinkDataRowSet links = s.GetDataAccess().getLinkDataWithNewLinkType().SelectByMailing(20);
            while (links.Next())
            {
                // Offer has clicks 40 and 42, but 42 falls before Since. Unsubscribe has click 41.
                ClickDataRowSet rows = s.GetDataAccess().GetClickData().SelectByLinkAfter(links.GetLinkId(), Since, rc, cols);
                while (rows.Next()) clicks.Add(links.GetLinkName() + " " + rows.GetString(cols[2]) + " " + rows.GetRecipientState());
            }
            Assert.Equal(new[] { "offer ada@example.com EXISTENT", "unsubscribe alan@example.com EXISTENT" }, clicks);

            // Log entry 60 is the only entry after Since: list 10, recipient 102.
            SubscriptionLogEntryRowSet log = s.GetSubscriptionManager().GetLogEntriesAfter(Since, rc, cols.Take(2).ToArray());
            Assert.True(log.Next());
            Assert.Equal((10, XproFixture.G102, 4), (log.GetListId(), log.GetString(cols[0]), log.GetInteger(cols[1]).value));
            Assert.False(log.Next());

            // Of list 10's members, 101 has a GUID and 102 is not subscribed, so only 103 comes
            // back.
            RecipientRowSet registered = rc.Select(List(s, 10), "Column(\"GUID\") IS_EMPTY");
            Assert.Equal(1, registered.GetRowCount());
            Assert.True(registered.Next());
            Assert.Equal("grace@example.com", registered.GetString(meta.GetEmailAttribute()));
            rc.Close();
        });

        [Fact]
        public void Report_is_generated_and_its_bytes_read() => Run(f.Login(), s =>
        {
            string pdf = ReadReport(s, OutputFormat.PDF_A4);
            Assert.StartsWith("%PDF-1.4", pdf);
            // The mailing title must appear with its parentheses escaped, as PDF string syntax
            // requires, and the file must end in %%EOF and a newline.
            Assert.Contains("(Mailing: May news \\(20\\))", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
        });

        [Fact]
        public void Login_with_a_wrong_password_is_refused()
        {
            Exception x = Record.Exception(() => Session.CreateRemoteSession(f.Url, "api", "wrong"));
            // The refusal may come wrapped in a TargetInvocationException, so the inner exception
            // is the one whose type and reason are checked.
            LoginException login = Assert.IsType<LoginException>(x is TargetInvocationException ? x.InnerException : x);
            Assert.Equal(LoginException.Reason.ILLEGAL_USERNAME_OR_PASSWORD, login.GetReason());
        }

        [Fact]
        public void Filter_on_an_unknown_attribute_fails() => Run(f.Login(), s =>
        {
            RecipientContext rc = s.CreateRecipientContext();
            // A column the metadata does not know fails the Select itself.
            Assert.Throws<SelectException>(() => rc.Select("Column(\"nope\") = \"x\""));
            rc.Close();
        });

        [Fact]
        public void Recipients_are_batch_written_found_updated_and_unsubscribed_over_Hessian() => Run(f.Login(true), s =>
        {
            ListContext lc = List(s, 14);
            RecipientContext rc = s.CreateRecipientContext();
            RecipientMetaData meta = rc.GetMetaData();
            // This is the same Write as the SOAP test, but on list 14, and only the first code is
            // checked.
            Assert.True(Write(s, rc, lc, "hal@example.com", "hedy@example.com")[0] > 0);

            RecipientRowSet hedy = rc.Select("email = \"hedy@example.com\"");
            Assert.True(hedy.Next());
            hedy.UpdateString(meta.GetUserAttribute("firstname"), "Hedy");
            // UpdateString only stages the change. CommitRowUpdate writes it, and the fresh select
            // reads it back.
            hedy.CommitRowUpdate();
            hedy.Close();
            RecipientRowSet again = rc.Select(lc, "Column(\"GUID\") LIKE \"guid-hedy@example.com\"");
            Assert.True(again.Next());
            Assert.Equal("Hedy", again.GetString(meta.GetUserAttribute("firstname")));

            RecipientRowSet members = rc.Select(lc);
            Assert.Equal(2, members.GetRowCount());
            // Setting the subscription attribute to null on the whole row set unsubscribes each
            // member, leaving list 14 empty.
            members.SetAttributeValue(meta.GetSubscriptionAttribute(lc), null);
            Assert.Equal(0, rc.Select(lc).GetRowCount());
            rc.Close();
        });

        [Fact]
        public void Sent_mailing_is_selected_and_its_report_read_over_Hessian() => Run(f.Login(true), s =>
        {
            // Over Hessian, list 10 is selected by state 64 alone, and mailing 20 must come first.
            BOResultSet sent = s.GetMailingManager().Select(List(s, 10), 64);
            Assert.Equal(20, sent.Get(0).GetId());
            sent.Close();
            Assert.StartsWith("%PDF-1.4", ReadReport(s, OutputFormat.PDF_A4));
        });
    }
}
