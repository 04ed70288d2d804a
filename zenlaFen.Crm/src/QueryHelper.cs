/*
 * Builds query objects with their collections already allocated, so callers can add conditions,
 * filters, orders and links without null checks. QueryExtensions uses CreateLinkEntity for each
 * join it adds.
 */
using System.Collections.Generic;
using System.Windows;
using zenlaFen.Xrm.Sdk.Silverlight;

namespace zenlaFen.Crm
{
    public class QueryHelper
    {
        public QueryHelper()
        {
        }


        // Simplifies creation of the common parts of QueryExpressions

        public static QueryExpression CreateQueryExpression(string entityName, bool distinct)
        {
            // ColumnSet is created with its parameterless constructor, whereas RetrieveRequest
            // passes true to its ColumnSet.
            QueryExpression qe = new QueryExpression
            {
                EntityName = entityName,
                Distinct = distinct,
                Criteria = new FilterExpression(),
                ColumnSet = new ColumnSet()
            };

            qe.Orders = new List<OrderExpression>();

            qe.Criteria.Conditions = new List<ConditionExpression>();
            qe.Criteria.Filters = new List<FilterExpression>();

            // Paging starts at page 1 with 30 records per page; callers wanting more results must
            // raise Count or advance PageNumber.
            qe.PageInfo = new PagingInfo
            {
                Count = 30,
                PageNumber = 1
            };

            return qe;
        }

        public static LinkEntity CreateLinkEntity(string linkFromEntityName, string linkToEntityName, string linkFromAttributeName, string linkToAttributeName, JoinOperator joinOperator)
        {
            // The link filter uses And, so every condition added to LinkCriteria must hold for a
            // linked record to match; the empty LinkEntities list lets AddLink nest further joins.
            return new LinkEntity
            {
                LinkFromEntityName = linkFromEntityName,
                LinkToEntityName = linkToEntityName,
                LinkFromAttributeName = linkFromAttributeName,
                LinkToAttributeName = linkToAttributeName,
                JoinOperator = joinOperator,
                LinkCriteria = new FilterExpression
                {
                    Conditions = new List<ConditionExpression>(),
                    FilterOperator = LogicalOperator.And,
                    Filters = new List<FilterExpression>()
                },
                LinkEntities = new List<LinkEntity>()
            };
        }
    }
}
