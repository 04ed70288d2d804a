/*
 * Builds the organization service connection for a client hosted in a CRM page. The constructor
 * reads the page address and the orgname query value once and fixes the context from them.
 * CreateCrmConnection, through BuildServerUri and PrependOrgName, turns that context into an
 * endpoint, so the helper must be constructed before connecting. The remaining ICrmHelper members
 * throw NotSupportedException.
 */
using System;
using System.ServiceModel;
using System.Windows.Browser;
using System.Xml;
using zenlaFen.Crm;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    /// <summary>
    /// The CRM helper of the web resource. Server and organization come from the page holding the
    /// client: CRM opens a web resource under {server}/{org}/WebResources/… on premise (under
    /// {server}/WebResources/… where the organization is in the host name) and passes "orgname".
    /// Each connection is a new client of the organization service's Silverlight endpoint.
    /// </summary>
    public class CrmHelperBase : ICrmHelper
    {
        public CrmHelperBase()
        {
            Uri page = HtmlPage.Document.DocumentUri;
            // A missing orgname gives null, so the prefix tested below becomes "//", the match
            // fails and the mode is ServiceProviderLicenseAgreement.
            string organizationName = HtmlPage.Document.QueryString["orgname"];
            // The page path decides the mode. With orgname "sales", the path
            // "/Sales/WebResources/x.xap" starts with "/sales/" when case is ignored, giving
            // OnPremise; "/WebResources/x.xap" gives ServiceProviderLicenseAgreement.
            CurrentContext = new CrmContext
            {
                OrganizationName = organizationName,
                ServerUrl = Routins.GetFullHostName(page),
                AuthenticationMode = page.AbsolutePath.StartsWith("/" + organizationName + "/", StringComparison.OrdinalIgnoreCase)
                    ? CrmAuthenticationStrategies.OnPremise
                    : CrmAuthenticationStrategies.ServiceProviderLicenseAgreement
            };
        }

        public ICrmContext CurrentContext { get; set; }

        public IOrganizationService CreateCrmConnection()
        {
            // Both limits are raised to their maxima so that large result pages are not rejected
            // by the binding's default message size limit of 65536 bytes.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            return new OrganizationServiceClient(binding, new EndpointAddress(BuildServerUri()));
        }

        public Uri BuildServerUri()
        {
            // The path is appended straight to ServerUrl. OnPremise with organization sales gives
            // {ServerUrl}/sales/XRMServices/2011/Organization.svc/web; the other mode gives
            // {ServerUrl}/XRMServices/2011/Organization.svc/web.
            return new Uri(CurrentContext.ServerUrl + PrependOrgName("/XRMServices/2011/Organization.svc/web"));
        }

        public string PrependOrgName(string url)
        {
            return CurrentContext.AuthenticationMode == CrmAuthenticationStrategies.OnPremise ? "/" + CurrentContext.OrganizationName + url : url;
        }

        // The client makes none of the calls below.

        public string BuildEntityNavigateUrl(Guid id, int objectTypeCode)
        {
            throw new NotSupportedException();
        }

        public string BuildEntityNavigateUrl(Guid id, string entityName)
        {
            throw new NotSupportedException();
        }

        public IAsyncResult BeginRetrieveWhoAmI(AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public WhoAmIResponse EndRetrieveWhoAmI(IAsyncResult asyncResult)
        {
            throw new NotSupportedException();
        }

        public IAsyncResult BeginRetrieveEntityMetadata(string entityName, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public IAsyncResult BeginRetrieveEntityMetadata(string entityName, EntityFilters entityFilters, AsyncCallback callback, object asyncState)
        {
            throw new NotSupportedException();
        }

        public EntityMetadata EndRetrieveEntityMetadata(IAsyncResult asyncResult)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the constructor fills this context, but CurrentContext has a public setter, so
        /// replacing the context changes every later connection.
        /// </summary>
        private class CrmContext : ICrmContext
        {
            public string OrganizationName { get; set; }

            public string ServerUrl { get; set; }

            public CrmAuthenticationStrategies AuthenticationMode { get; set; }
        }
    }
}
