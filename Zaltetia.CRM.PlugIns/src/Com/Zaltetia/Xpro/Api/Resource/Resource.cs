/*
 * Declares COM-visible contracts for stored resource files. A Resource is a BusinessObject with a
 * name, size, creation time, user id, list context and mailing ids, a SharingType, a content type
 * and a readable stream. ResourceManager uploads a named stream under a Mailing, under a
 * ListContext or with no owner argument. It selects resources for one mailing or across all,
 * ordered by a ResourceAttribute and an Order.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Resource
{
    [ComVisible(true)]
    public interface Resource : BusinessObject
    {
        [ComVisible(true)]
        string GetName();
        [ComVisible(true)]
        System.DateTime GetCreationDatetime();
        [ComVisible(true)]
        long GetSize();
        [ComVisible(true)]
        int GetUserId();
        [ComVisible(true)]
        int GetListContextId();
        [ComVisible(true)]
        int GetMailingId();
        [ComVisible(true)]
        SharingType GetSharingType();
        [ComVisible(true)]
        string GetContentType();
        [ComVisible(true)]
        System.IO.Stream GetInputStream();
    }

    [ComVisible(true)]
    public enum ResourceAttribute
    {
        [ComVisible(true)]
        NAME = 0,
        [ComVisible(true)]
        SIZE = 1,
        [ComVisible(true)]
        CREATION_DATETIME = 2,
        [ComVisible(true)]
        SHARING_TYPE = 4,
        [ComVisible(true)]
        USER_ID = 5
    }

    [ComVisible(true)]
    public interface ResourceManager : BOManager
    {
        [ComVisible(true)]
        Resource Upload(Com.Zaltetia.Xpro.Api.Mailing.Mailing owner, string filename, System.IO.Stream stream);
        [ComVisible(true)]
        Resource Upload(Com.Zaltetia.Xpro.Api.List.ListContext owner, string filename, System.IO.Stream stream);
        [ComVisible(true)]
        Resource Upload(string filename, System.IO.Stream stream);
        [ComVisible(true)]
        BOResultSet Select(Com.Zaltetia.Xpro.Api.Mailing.Mailing mailing, ResourceAttribute orderAttribute, Order orderType);
        [ComVisible(true)]
        BOResultSet SelectAll(ResourceAttribute orderAttribute, Order orderType);
    }

    [ComVisible(true)]
    public enum SharingType
    {
        [ComVisible(true)]
        MAILING = 0,
        [ComVisible(true)]
        LIST = 1,
        [ComVisible(true)]
        SYSTEM = 2
    }
}
