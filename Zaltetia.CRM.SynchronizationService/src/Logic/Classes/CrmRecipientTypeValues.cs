namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// Values of the inx_entity option set of a field mapping. Contact and Lead are the values 002's
    /// CrmAdapter and the client read; the Account options follow on in the order CrmAdapter lists them.
    /// </summary>
    public enum CrmRecipientTypeValues
    {
        ContactOrLead = 121550000,
        Contact = 121550001,
        Lead = 121550002,
        Account = 121550003,
        AccountOrLead = 121550004,
        AccountOrContact = 121550005,
        AccountOrContactOrLead = 121550006
    }
}
