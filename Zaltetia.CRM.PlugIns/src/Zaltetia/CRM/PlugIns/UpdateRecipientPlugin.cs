/*
 * Runs as a CRM plug-in on updates of contacts and leads and passes the updated record to
 * ZaltetiaAdapter.UpdateRecipient. Execute checks the message and builds an organization service
 * for the calling user. It loads the synchronization configuration and returns quietly if there is
 * none. It then reads the full stored record and fills a Recipient from the update target. For
 * each mapped field it uses GetProperty, which takes the value from the target first and from the
 * stored record otherwise. Failures other than LicenseException are rethrown as
 * InvalidPluginExecutionException so the platform reports them.
 */
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.ServiceModel;
using Zaltetia.CRM.SynchronizationService.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Adapter;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;

namespace Zaltetia.CRM.PlugIns {
    public class UpdateRecipientPlugin : IPlugin {
        public void Execute(IServiceProvider serviceProvider) {
            IPluginExecutionContext context = (IPluginExecutionContext)serviceProvider.GetService(typeof(IPluginExecutionContext));
            if(!context.MessageName.Equals("Update") && !context.PrimaryEntityName.Equals(Contact.EntityLogicalName) && !context.PrimaryEntityName.Equals(Lead.EntityLogicalName)) {
                throw new InvalidPluginExecutionException(String.Format("Plug-In '{0}' is not supported for message '{1}' of '{2}'", GetType().FullName, context.MessageName, context.PrimaryEntityName));
            }

            try {
                // Only an Entity target is handled; any other target, or none at all, ends the
                // plug-in without doing anything.
                if (context.InputParameters.Contains("Target") && context.InputParameters["Target"].GetType() == typeof(Entity)) {
                    Entity targetFromPluginContext = (Entity)context.InputParameters["Target"];

                    IOrganizationServiceFactory serviceFactory = (IOrganizationServiceFactory)serviceProvider.GetService(typeof(IOrganizationServiceFactory));
                    // Calls made through this service run with the rights of the user who
                    // triggered the update.
                    IOrganizationService service = serviceFactory.CreateOrganizationService(context.UserId);
                    CrmAdapter adapter = new CrmAdapter(service, context.OrganizationName);
                    var configuration = adapter.RetrieveConfiguration();
                    // Without a stored configuration there are no field mappings or connection
                    // details, so the update is left alone instead of failing.
                    if (configuration == null) {
                        return;
                    }

                    Entity existingTarget = null;

                    if(true) {
                        if (existingTarget == null) {
                            // An Update target carries only the attributes that changed, so the
                            // whole stored record is loaded with all columns to supply the values
                            // the target lacks.
                            existingTarget = service.Retrieve(targetFromPluginContext.LogicalName, targetFromPluginContext.Id, new ColumnSet(true));
                        }

                        Recipient recipient = new Recipient();
                        recipient.Id = targetFromPluginContext.Id;
                        // The recipient type follows the entity's logical name; for any other
                        // entity it keeps its default value.
                        if (targetFromPluginContext.LogicalName.Equals(Lead.EntityLogicalName)) {
                            recipient.RecipientType = RecipientType.Lead;
                        }
                        else if (targetFromPluginContext.LogicalName.Equals(Contact.EntityLogicalName)) {
                            recipient.RecipientType = RecipientType.Contact;
                        }

                        // The email is read as text like any mapped field, so an email changed in
                        // this update wins over the stored one.
                        recipient.Email = this.GetProperty("emailaddress1", FieldType.Text, targetFromPluginContext, existingTarget);

                        // Each mapping turns one CRM attribute into a string keyed by its remote
                        // name; with no mappings only the id, type and email are sent.
                        foreach (FieldMapping fieldMapping in configuration.Attributes) {
                            // Dictionary.Add throws if two mappings share a ZaltetiaName, which
                            // aborts the whole update.
                            recipient.Attributes.Add(fieldMapping.ZaltetiaName, GetProperty(fieldMapping.CrmName, fieldMapping.DataType, targetFromPluginContext, existingTarget));
                        }

                        // The adapter is disposed right after the single call, also when
                        // UpdateRecipient throws.
                        using (ZaltetiaAdapter zaltetiaAdapter = new ZaltetiaAdapter(configuration)) {
                            zaltetiaAdapter.UpdateRecipient(recipient);
                        }

                    }
                }
            }
            catch (FaultException<Microsoft.Xrm.Sdk.OrganizationServiceFault> ex) {
                // The fault detail message is placed first so the service's own error shows before
                // the full exception text.
                throw new InvalidPluginExecutionException(String.Format("An error occured in Plug-In '{0}' \n:{1}\n{2}", GetType().FullName, ex.Detail.Message, ex.ToString()));
            }
            catch (LicenseException) {
            }
            catch (Exception e) {
                // Any other exception, including one raised by the remote adapter, is wrapped so
                // it reaches the caller as a plug-in error with its full text.
                throw new InvalidPluginExecutionException(String.Format("An error occured in Plug-In '{0}' \n:{1}", GetType().FullName, e.ToString()));
            }
        }

        /// <summary>
        /// Returns the attribute as a string, preferring the update target over the stored record.
        /// A text field is returned as it is, so a text attribute that the target sets to null
        /// yields null. For an option set the integer value is formatted: a target holding option
        /// value 2 yields "2". When the target holds the key with a null value, the result is empty
        /// and the stored value is not used, so a cleared field stays cleared. Any other data type
        /// yields an empty string.
        /// </summary>
        public string GetProperty(string propertyName, FieldType dataType, Entity targetFromContext, Entity existingTarget) {
            string value = string.Empty;
            try {
                if(dataType == FieldType.Text) {
                    if (targetFromContext.Contains(propertyName)) {
                        value = targetFromContext.GetAttributeValue<string>(propertyName);
                    }
                    else if (existingTarget.Contains(propertyName)) {
                        value = existingTarget.GetAttributeValue<string>(propertyName);
                    }
                }
                else if (dataType == FieldType.OptionSet) {
                    if (targetFromContext.Contains(propertyName)) {
                        if (targetFromContext[propertyName] != null) {
                            value = targetFromContext.GetAttributeValue<OptionSetValue>(propertyName).Value.ToString();
                        }
                        else {
                            value = string.Empty;
                        }

                    }
                    else if(existingTarget.Contains(propertyName) && existingTarget[propertyName] != null) {
                        value = existingTarget.GetAttributeValue<OptionSetValue>(propertyName).Value.ToString();
                    }
                    else {
                        value = string.Empty;
                    }
                }
            }
            catch (Exception e) {
                throw e;
            }
            return value;
        }

    }
}
