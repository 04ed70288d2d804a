/*
 * Loads the single active configuration record from CRM and then all of its field mappings,
 * chaining two asynchronous queries before the caller's callback runs once.
 * BeginRetrieveConfiguration queries the configuration entity, and RetrieveConfigurationCompleted
 * turns the one row into a Configuration and starts the mapping load.
 * RetrieveFieldMappingCompleted adds each page of mappings and requests the next page until none
 * remain. Any failure along the way is stored in the shared RetrieveConfigurationAsyncResult's
 * LastError, and the callback is invoked with that result. EndRetrieveConfiguration then rethrows
 * the error or returns the finished Configuration.
 */
using System;
using System.Linq;
using System.Text;
using zenlaFen.Xrm.Sdk.Silverlight;
using zenlaFen.Xrm.Sdk.Silverlight.Messages;
using System.Globalization;
using zenlaFen.Crm;
using System.Collections.ObjectModel;
using Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference;
using Zaltetia.CRM.SynchronizeRecipients.HandledExceptions;
using Zaltetia.CRM.SynchronizeRecipients.QueryHelpers;

namespace Zaltetia.CRM.SynchronizeRecipients.Adapters
{
    /// <summary>
    /// Implementiert die Adapterklasse
    /// </summary>
    public class ZaltetiaConfigurationAdapter : AdapterBase
    {
        /// <summary>
        /// Erzeugt eine Adapter-Instanz
        /// </summary>
        /// <param name="crmHelper">Der Helfer für die Verbindung zum CRM-Server.</param>
        public ZaltetiaConfigurationAdapter(zenlaFen.Crm.ICrmHelper crmHelper)
            : base(crmHelper)
        {
        }

        /// <summary>
        /// Startet die Suche nach Zaltetia-Konfigurationen
        /// </summary>
        /// <param name="callback">Wird nach Abschluss der Suche aufgerufen.</param>
        /// <param name="asyncState">Der Zustand des Aufrufers.</param>
        /// <returns>Gibt das Ergebnis der Suche zurück.</returns>
        public IAsyncResult BeginRetrieveConfiguration(AsyncCallback callback, object asyncState)
        {

            // The columns cover the server, login, proxy, endpoint and license fields, plus the
            // last sync date and the name.
            ColumnSet cols = new ColumnSet();
            cols.AddColumn(inx_zaltetiaconfiguration.inx_zaltetiaconfigurationid.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_zaltetiapassword.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_zaltetiaserverurl.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_zaltetiauser.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_lastsyncdate.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_name.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_proxydomain.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_proxypassword.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_proxyurl.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_proxyuser.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_recipientserviceendpointaddress.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_licensesignature.ToString());
            cols.AddColumn(inx_zaltetiaconfiguration.inx_licensevaliduntil.ToString()); 
            cols.AddColumn(inx_zaltetiaconfiguration.inx_licensevaliduntil_text.ToString());

            QueryExpression query = QueryHelper.CreateQueryExpression(EntityNames.inx_zaltetiaconfiguration.ToString(), true);
            query.ColumnSet = cols;
            // A page size of 2 is enough to tell the three outcomes apart: no row, exactly one, or
            // more than one. For example, three active records still return two rows and count as
            // ambiguous.
            query.PageInfo = new PagingInfo { Count = 2, PageNumber = 1 };

            query.Criteria.AddCondition("statecode", ConditionOperator.Equal, "Active");

            // Suche eine CRM-Instanz vom Dynamics Server.
            IOrganizationService service = CreateCrmConnection();

            RetrieveMultipleAsyncState state = new QueryHelpers.RetrieveMultipleAsyncState
            {
                Service = service,
                CallBack = callback,
                AsyncState = asyncState,
                Query = query
            };

            // Unlike the campaign activity adapter, completion goes to this class's own handler so
            // the mapping load can be chained in before the caller hears back.
            service.BeginRetrieveMultiple(query, RetrieveConfigurationCompleted, state);

            // The returned object only carries the caller's state; the configuration reaches the
            // caller through the callback's argument.
            return new QueryHelpers.RetrieveMultipleAsyncResult
            {
                AsycnStateField = asyncState,
            };

        }

        /// <summary>
        /// Completion handler for the configuration query. On success it does not call back itself;
        /// it hands the callback on to the mapping load, which calls it once all pages are in.
        /// </summary>
        private void RetrieveConfigurationCompleted(IAsyncResult asyncResult)
        {
            RetrieveMultipleAsyncState parentState = (RetrieveMultipleAsyncState)asyncResult.AsyncState;
            RetrieveConfigurationAsyncResult result = new RetrieveConfigurationAsyncResult
            {
                AsycnStateField = parentState.AsyncState,
            };


            try
            {
                // EndRetrieveMultiple is inside the try, so a service failure is reported through
                // LastError just like the lookup errors below.
                EntityCollection entities = parentState.Service.EndRetrieveMultiple(asyncResult);

                switch (entities.Entities.Count)
                {
                    // No active record and two or more records are both treated as errors, each
                    // with its own exception type, and reach the caller through the catch block.
                    case 0:
                        throw new ZaltetiaConfigurationNotFoundException();
                    case 1:

                        #region Erzeugen der Config
                        Entity crmConfig = entities.Entities[0];
                        // fill local config object
                        Configuration config = new Configuration();
                        config.Id = crmConfig.Id;
                        config.ZaltetiaServerUrl = crmConfig.GetString(inx_zaltetiaconfiguration.inx_zaltetiaserverurl.ToString());
                        config.ZaltetiaUser = crmConfig.GetString(inx_zaltetiaconfiguration.inx_zaltetiauser.ToString());
                        config.ZaltetiaPassword = crmConfig.GetString(inx_zaltetiaconfiguration.inx_zaltetiapassword.ToString());
                        config.RecipientServiceEndpointAddress = crmConfig.GetString(inx_zaltetiaconfiguration.inx_recipientserviceendpointaddress.ToString());
                        config.ProxyServerUrl = crmConfig.GetString(inx_zaltetiaconfiguration.inx_proxyurl.ToString());
                        config.ProxyDomain = crmConfig.GetString(inx_zaltetiaconfiguration.inx_proxydomain.ToString());
                        config.ProxyUser = crmConfig.GetString(inx_zaltetiaconfiguration.inx_proxyuser.ToString());
                        config.ProxyPassword = crmConfig.GetString(inx_zaltetiaconfiguration.inx_proxypassword.ToString());
                        config.Name = crmConfig.GetString(inx_zaltetiaconfiguration.inx_name.ToString());
                        config.LastSyncronisation = crmConfig.GetDate(inx_zaltetiaconfiguration.inx_lastsyncdate.ToString());
                        // The license end date is read from the text column and parsed with the
                        // invariant culture, so the stored text does not depend on the user's
                        // culture. An empty value leaves LicenseEndDate unset, and unparsable text
                        // throws into the catch block.
                        var endDate = crmConfig.GetString(inx_zaltetiaconfiguration.inx_licensevaliduntil_text.ToString());
                        if (!string.IsNullOrEmpty(endDate))
                        {
                            config.LicenseEndDate = DateTime.Parse(endDate, CultureInfo.InvariantCulture);
                        }
                        config.LicenseSignature = crmConfig.GetString(inx_zaltetiaconfiguration.inx_licensesignature.ToString());
                        // The organization name comes from the current CRM context, not from the
                        // record.
                        config.TechOrgName = _crmHelper.CurrentContext.OrganizationName;

                        // Init attributes
                        config.Attributes = new System.Collections.Generic.List<FieldMapping>();

                        // The configuration is attached to the result before the mapping load so
                        // that later pages can append to its Attributes list, which was created
                        // empty just above.
                        result.Config = config;
                        #endregion
                        // Lade die FieldMappings zur Konfiguration
                        BeginRetrieveFieldMapping(result, parentState.CallBack, parentState.AsyncState);

                        break;
                    default:
                        throw new ZaltetiaAmbiguousConfigurationException();
                }
            }
            catch (Exception ex)
            {
                // The same result object is sent to the callback with the error set, so
                // EndRetrieveConfiguration rethrows it; with no callback the error is not surfaced
                // anywhere.
                result.LastError = ex;
                if (parentState.CallBack != null)
                    parentState.CallBack(result);
            }
        }

        /// <summary>
        /// Wartet auf die asynchronen Suchergebnisse.
        /// </summary>
        /// <param name="asyncResult">Das asynchrone Ergebnis.</param>
        /// <returns>Gibt die gefundene Konfiguration zurück.</returns>
        public Configuration EndRetrieveConfiguration(IAsyncResult asyncResult)
        {
            // Rethrows an error stored by either completion handler, otherwise returns the
            // configuration with all its mappings added.
            RetrieveConfigurationAsyncResult local = (RetrieveConfigurationAsyncResult)asyncResult;
            if (local.LastError != null)
                throw local.LastError;

            return local.Config;
        }

        /// <summary>
        /// Starts the mapping query for the loaded configuration with pages of 50, carrying
        /// everything the next step needs in an object array.
        /// </summary>
        private IAsyncResult BeginRetrieveFieldMapping(RetrieveConfigurationAsyncResult aResult, AsyncCallback callback, object asyncState)
        {
            var fieldMappingAdapter = new ZaltetiaFieldMappingAdapter(this._crmHelper);
            var request = new ZaltetiaFieldMappingAdapter.RetrieveMultipleByConfigurationIdRequest { ConfigurationId = aResult.Config.Id, PageInfo = new PagingInfo { PageNumber = 1, Count = 50 } };
            // The array order (adapter, request, callback, caller state, result) must match the
            // index reads in RetrieveFieldMappingCompleted.
            object[] myState = new object[] { fieldMappingAdapter, request, callback, asyncState, aResult };
            fieldMappingAdapter.BeginRetrieveMultipleByConfigurationId(request, RetrieveFieldMappingCompleted, myState);
            return new RetrieveMultipleAsyncResult
            {
                AsycnStateField = asyncState,
            };
        }

        /// <summary>
        /// Runs once per mapping page and calls itself again through the adapter until no pages
        /// remain.
        /// </summary>
        private void RetrieveFieldMappingCompleted(IAsyncResult asyncResult)
        {
            var extState = (object[])asyncResult.AsyncState;
            var adapter = (ZaltetiaFieldMappingAdapter)extState[0];
            var request = (ZaltetiaFieldMappingAdapter.RetrieveMultipleByConfigurationIdRequest)extState[1];
            var callback = (AsyncCallback)extState[2];
            var asyncState = extState[3];
            var aResult = (RetrieveConfigurationAsyncResult)extState[4];

            try
            {
                var result = adapter.EndRetrieveMultipleByConfigurationId(asyncResult);

                foreach (var entity in result.Entities)
                {
                    var fieldMapping = new FieldMapping(
                        entity.Id,
                        entity.GetString(inx_zaltetiafieldmapping.inx_name.ToString()),
                        entity.GetString(inx_zaltetiafieldmapping.inx_zaltetianame.ToString()),
                        entity.GetPicklistValue(inx_zaltetiafieldmapping.inx_type.ToString()));

                    // The recipient type is set only when the record carries inx_entity; otherwise
                    // it stays as the FieldMapping constructor left it.
                    if (entity.Attributes.Contains("inx_entity"))
                    {
                        var crmRecipientType = entity.GetPicklistValue("inx_entity");

                        // Only the two listed picklist values map to Contact and Lead; any other
                        // value yields Unknown.
                        switch (crmRecipientType)
                        {
                            case 121550001: // Kontakt
                                fieldMapping.RecipientType = RecipientType.Contact;
                                break;
                            case 121550002: // Interessent
                                fieldMapping.RecipientType = RecipientType.Lead;
                                break;
                            default:
                                fieldMapping.RecipientType = RecipientType.Unknown;
                                break;
                        }

                    }

                    aResult.Config.Attributes.Add(fieldMapping);
                }

                // The same request and state array are reused: the page number moves up by one and
                // this page's paging cookie is passed on. For example, 120 mappings arrive as
                // pages 1, 2 and 3 of 50, 50 and 20, and the callback runs after page 3.
                if (result.MoreRecords)
                {
                    request.PageInfo.PageNumber += 1;
                    request.PageInfo.PagingCookie = result.PagingCookie;
                    adapter.BeginRetrieveMultipleByConfigurationId(
                        request,
                        RetrieveFieldMappingCompleted,
                        extState);

                }
                else if (callback != null)
                {
                    callback(aResult);
                }
            }
            catch (Exception ex)
            {
                // A failure on any page ends the chain. Mappings added from earlier pages stay in
                // the configuration, but EndRetrieveConfiguration throws.
                aResult.LastError = ex;
                if (callback != null)
                    callback(aResult);
            }
        }



        /// <summary>
        /// Definiert den Ergebnistype  der Suche.
        /// </summary>
        public class RetrieveConfigurationAsyncResult : MyAsyncResult
        {

            /// <summary>
            /// Gets or sets the configuration data.
            /// </summary>
            /// <value>The config.</value>
            public Configuration Config
            {
                get;
                set;
            }

        }
    }
}
