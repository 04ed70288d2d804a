/*
 * Adds fluent join building to queries and links. Each AddLink creates a link through
 * QueryHelper.CreateLinkEntity, appends it to the query or parent link, and returns the new link
 * so further joins can chain from it.
 */
using System.Collections.Generic;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace zenlaFen.Crm
{
    public static class QueryExtensions
    {
        /// <summary>
        /// Overloads without a join operator default to an inner join.
        /// </summary>
        public static LinkEntity AddLink(this QueryExpression instance, string linkToEntityName, string linkFromAttributeName, string linkToAttributeName)
            => instance.AddLink(linkToEntityName, linkFromAttributeName, linkToAttributeName, JoinOperator.Inner);

        public static LinkEntity AddLink(this QueryExpression instance, string linkToEntityName, string linkFromAttributeName, string linkToAttributeName, JoinOperator joinOperator)
        {
            var linkEntity = QueryHelper.CreateLinkEntity(instance.EntityName, linkToEntityName, linkFromAttributeName, linkToAttributeName, joinOperator);

            // Creates the list on first use, so a query whose LinkEntities is null still accepts
            // links.
            instance.LinkEntities ??= new List<LinkEntity>();
            instance.LinkEntities!.Add(linkEntity);

            return linkEntity;
        }

        public static LinkEntity AddLink(this LinkEntity instance, string linkToEntityName, string linkFromAttributeName, string linkToAttributeName)
            => instance.AddLink(linkToEntityName, linkFromAttributeName, linkToAttributeName, JoinOperator.Inner);

        public static LinkEntity AddLink(this LinkEntity instance, string linkToEntityName, string linkFromAttributeName, string linkToAttributeName, JoinOperator joinOperator)
        {
            // The parent link's target entity becomes the new link's source, so nested joins start
            // from the entity joined last.
            var linkEntity = QueryHelper.CreateLinkEntity(instance.LinkToEntityName, linkToEntityName, linkFromAttributeName, linkToAttributeName, joinOperator);

            instance.LinkEntities ??= new List<LinkEntity>();
            instance.LinkEntities!.Add(linkEntity);

            return linkEntity;
        }
    }
}
