/*
 * Models the messages passed to Execute as data contracts. A request is a name plus a list of
 * string/object parameters, and a response is a list of string/object results. Typed messages
 * derive from these bases, fill their parameters in the constructor and read named results back,
 * as the FetchXmlToQueryExpression pair does. The KnownType attributes let DataContractSerializer
 * accept those derived types where only the base is declared. They also let it accept a
 * QueryExpression held as an object value in a parameter list.
 */
namespace zenlaFen.Xrm.Sdk.Silverlight
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A message for Execute: its name and its parameters. The typed messages of
    /// zenlaFen.Xrm.Sdk.Silverlight.Messages are listed as known types so they can be sent and
    /// received through these base types.
    /// </summary>
    [DataContract(Name = "OrganizationRequest", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    [KnownType(typeof(Messages.FetchXmlToQueryExpressionRequest))]
    public class OrganizationRequest
    {
        /// <summary>
        /// Serialized as KeyValuePairOfstringanyType items, and a value whose type the serializer
        /// doesn't know makes serialization fail.
        /// </summary>
        [DataMember]
        public ParameterCollection Parameters { get; set; }

        [DataMember]
        public string RequestName { get; set; }
    }

    [DataContract(Name = "OrganizationResponse", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    [KnownType(typeof(Messages.FetchXmlToQueryExpressionResponse))]
    public class OrganizationResponse
    {
        [DataMember]
        public ParameterCollection Results { get; set; }
    }

    [CollectionDataContract(Name = "ParameterCollection", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts", ItemName = "KeyValuePairOfstringanyType")]
    [KnownType(typeof(QueryExpression))]
    public class ParameterCollection : List<KeyValuePair<string, object>>
    {
    }

    [CollectionDataContract(Name = "ErrorDetailCollection", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts", ItemName = "KeyValuePairOfstringanyType")]
    public class ErrorDetailCollection : List<KeyValuePair<string, object>>
    {
    }

    [DataContract(Name = "Relationship", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class Relationship
    {
    }

    [DataContract(Name = "AttributeRequiredLevel", Namespace = "http://schemas.microsoft.com/xrm/2011/Metadata")]
    public enum AttributeRequiredLevel
    {
    }

    // Named by ICrmHelper's WhoAmI and metadata calls, which nothing in the client makes.
    public class WhoAmIResponse : OrganizationResponse
    {
    }

    public class EntityMetadata
    {
    }

    public enum EntityFilters
    {
    }
}

namespace zenlaFen.Xrm.Sdk.Silverlight.Messages
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>Converts FetchXML (a dynamic marketing list's query) into a QueryExpression.</summary>
    [DataContract(Name = "FetchXmlToQueryExpressionRequest", Namespace = "http://schemas.microsoft.com/crm/2011/Contracts")]
    public class FetchXmlToQueryExpressionRequest : OrganizationRequest
    {
        public FetchXmlToQueryExpressionRequest(string fetchXml)
        {
            RequestName = "FetchXmlToQueryExpression";
            // One parameter, keyed FetchXml, which is the name the service reads for this message.
            Parameters = new ParameterCollection { new KeyValuePair<string, object>("FetchXml", fetchXml) };
        }
    }

    [DataContract(Name = "FetchXmlToQueryExpressionResponse", Namespace = "http://schemas.microsoft.com/crm/2011/Contracts")]
    public class FetchXmlToQueryExpressionResponse : OrganizationResponse
    {
        /// <summary>
        /// First throws InvalidOperationException if no result is keyed Query. A present value that
        /// is not a QueryExpression fails the cast, while a null value comes back as null.
        /// </summary>
        public QueryExpression Query => (QueryExpression)Results.First(r => r.Key == "Query").Value;
    }
}
