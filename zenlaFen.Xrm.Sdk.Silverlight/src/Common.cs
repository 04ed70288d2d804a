namespace zenlaFen.Xrm.Sdk.Silverlight
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AttributePrivilegeCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="AttributePrivilege")]
    public class AttributePrivilegeCollection : System.Collections.Generic.List<zenlaFen.Xrm.Sdk.Silverlight.AttributePrivilege> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributePrivilege", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class AttributePrivilege : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid AttributeIdField;
        
        private int CanCreateField;
        
        private int CanReadField;
        
        private int CanUpdateField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid AttributeId {
            get {
                return this.AttributeIdField;
            }
            set {
                if ((this.AttributeIdField.Equals(value) != true)) {
                    this.AttributeIdField = value;
                    this.RaisePropertyChanged("AttributeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CanCreate {
            get {
                return this.CanCreateField;
            }
            set {
                if ((this.CanCreateField.Equals(value) != true)) {
                    this.CanCreateField = value;
                    this.RaisePropertyChanged("CanCreate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CanRead {
            get {
                return this.CanReadField;
            }
            set {
                if ((this.CanReadField.Equals(value) != true)) {
                    this.CanReadField = value;
                    this.RaisePropertyChanged("CanRead");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CanUpdate {
            get {
                return this.CanUpdateField;
            }
            set {
                if ((this.CanUpdateField.Equals(value) != true)) {
                    this.CanUpdateField = value;
                    this.RaisePropertyChanged("CanUpdate");
                }
            }
        }
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="RelationshipQueryCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfRelationshipQueryBaseX_PsK4FkN")]
    public class RelationshipQueryCollection : System.Collections.Generic.List<KeyValuePair<Relationship,QueryBase>> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class OrganizationServiceFault : BaseServiceFault {
        
        private OrganizationServiceFault InnerFaultField;
        
        private string TraceTextField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OrganizationServiceFault InnerFault {
            get {
                return this.InnerFaultField;
            }
            set {
                if ((object.ReferenceEquals(this.InnerFaultField, value) != true)) {
                    this.InnerFaultField = value;
                    this.RaisePropertyChanged("InnerFault");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TraceText {
            get {
                return this.TraceTextField;
            }
            set {
                if ((object.ReferenceEquals(this.TraceTextField, value) != true)) {
                    this.TraceTextField = value;
                    this.RaisePropertyChanged("TraceText");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DiscoveryServiceFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrganizationServiceFault))]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class BaseServiceFault : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ErrorCodeField;
        
        private ErrorDetailCollection ErrorDetailsField;
        
        private string MessageField;
        
        private System.DateTime TimestampField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorDetailCollection ErrorDetails {
            get {
                return this.ErrorDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDetailsField, value) != true)) {
                    this.ErrorDetailsField = value;
                    this.RaisePropertyChanged("ErrorDetails");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((this.TimestampField.Equals(value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            remove {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedEvent, value)));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DiscoveryServiceFault", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class DiscoveryServiceFault : BaseServiceFault {
        
        private DiscoveryServiceFault InnerFaultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DiscoveryServiceFault InnerFault {
            get {
                return this.InnerFaultField;
            }
            set {
                if ((object.ReferenceEquals(this.InnerFaultField, value) != true)) {
                    this.InnerFaultField = value;
                    this.RaisePropertyChanged("InnerFault");
                }
            }
        }
    }
}
