namespace zenlaFen.Xrm.Sdk.Silverlight {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="EntityReferenceCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="EntityReference")]
    public class EntityReferenceCollection : System.Collections.Generic.List<EntityReference> {
    }
}
