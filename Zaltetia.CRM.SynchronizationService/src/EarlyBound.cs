namespace Zaltetia.CRM
{
    // Early-bound entity classes: the library and the plug-ins use only their logical names.
    public class Campaignactivity
    {
        public const string EntityLogicalName = "campaignactivity";
    }

    public class Contact
    {
        public const string EntityLogicalName = "contact";
    }

    public class Lead
    {
        public const string EntityLogicalName = "lead";
    }

    public class inx_zaltetiafieldmapping
    {
        public const string EntityLogicalName = "inx_zaltetiafieldmapping";
    }
}
