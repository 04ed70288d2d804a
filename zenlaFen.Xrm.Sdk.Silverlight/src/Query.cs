/*
 * Supplies the data contracts that describe a query: which columns to return, paging, filter
 * conditions and the operator enums. Each one is named and namespaced so it serializes under the
 * service's contract names. Callers fill in a ColumnSet and filter conditions before the query is
 * sent. AddCondition is the helper that turns an attribute, an operator and values into a
 * ConditionExpression.
 */
namespace zenlaFen.Xrm.Sdk.Silverlight
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "ColumnSet", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class ColumnSet
    {
        public ColumnSet()
        {
            Columns = new List<string>();
        }

        /// <summary>
        /// Chaining to the parameterless constructor keeps Columns non-null when AllColumns is set.
        /// </summary>
        public ColumnSet(bool allColumns) : this()
        {
            AllColumns = allColumns;
        }

        /// <summary>
        /// new ColumnSet("name", "email") gives Columns [name, email] with AllColumns false. A call
        /// with no arguments binds to the parameterless constructor instead.
        /// </summary>
        public ColumnSet(params string[] columns)
        {
            Columns = new List<string>(columns);
        }

        [DataMember]
        public bool AllColumns { get; set; }

        [DataMember]
        public List<string> Columns { get; set; }

        public void AddColumn(string column) => Columns.Add(column);
    }

    [DataContract(Name = "PagingInfo", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class PagingInfo
    {
        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public int PageNumber { get; set; }

        [DataMember]
        public string PagingCookie { get; set; }
    }

    [DataContract(Name = "ConditionExpression", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class ConditionExpression
    {
        [DataMember]
        public string AttributeName { get; set; }

        [DataMember]
        public ConditionOperator Operator { get; set; }

        [DataMember]
        public List<object> Values { get; set; }
    }

    [DataContract(Name = "ConditionOperator", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum ConditionOperator
    {
        /// <summary>
        /// DataContractSerializer writes enum values by member name, so these names must match the
        /// service's. A value not marked EnumMember cannot be serialized.
        /// </summary>
        [EnumMember] Equal = 0,
        [EnumMember] NotEqual = 1,
        [EnumMember] Like = 6,
        [EnumMember] NotNull = 13
    }

    [DataContract(Name = "OrderExpression", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class OrderExpression
    {
    }

    [DataContract(Name = "JoinOperator", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum JoinOperator
    {
        [EnumMember] Inner = 0
    }

    [DataContract(Name = "LogicalOperator", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public enum LogicalOperator
    {
        [EnumMember] And = 0
    }

    [DataContract(Name = "QueryByAttribute", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class QueryByAttribute : QueryBase
    {
    }

    /// <summary>
    /// AddCondition copies values into a new list, so later edits to the passed array don't change
    /// the condition. A call with no values leaves an empty list, not null.
    /// </summary>
    public static class FilterExpressionExtensions
    {
        /// <summary>
        /// Appends a condition to the filter's Conditions list, which must exist (QueryHelper
        /// creates it). NotNull takes no values.
        /// </summary>
        public static void AddCondition(this FilterExpression filter, string attributeName, ConditionOperator conditionOperator, params object[] values)
            => filter.Conditions.Add(new ConditionExpression { AttributeName = attributeName, Operator = conditionOperator, Values = new List<object>(values) });
    }
}
