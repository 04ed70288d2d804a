namespace Zaltetia.CRM.SynchronizeRecipients.QueryHelpers
{
    // Logical names of the CRM entities and attributes the client queries; each member's name,
    // through ToString(), is the logical name.

    public enum EntityNames
    {
        campaignactivity,
        campaignactivityitem,
        list,
        listmember,
        inx_zaltetiaconfiguration,
        inx_zaltetiafieldmapping
    }

    public enum campaignactivity
    {
        activityid
    }

    public enum campaignactivityitem
    {
        itemid,
        campaignactivityid
    }

    public enum list
    {
        listid,
        listname,
        createdfromcode,
        type,
        query
    }

    public enum listmember
    {
        entityid,
        listid
    }

    /// <summary>Attributes of every kind of list member (contact, lead, account).</summary>
    public enum member
    {
        emailaddress1
    }

    public enum inx_zaltetiaconfiguration
    {
        inx_zaltetiaconfigurationid,
        inx_zaltetiapassword,
        inx_zaltetiaserverurl,
        inx_zaltetiauser,
        inx_lastsyncdate,
        inx_name,
        inx_proxydomain,
        inx_proxypassword,
        inx_proxyurl,
        inx_proxyuser,
        inx_recipientserviceendpointaddress,
        inx_licensesignature,
        inx_licensevaliduntil,
        inx_licensevaliduntil_text
    }

    public enum inx_zaltetiafieldmapping
    {
        inx_name,
        inx_zaltetianame,
        inx_type,
        inx_entity,
        inx_zaltetiaconfigurationid
    }
}
