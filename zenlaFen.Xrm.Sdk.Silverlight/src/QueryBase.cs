namespace zenlaFen.Xrm.Sdk.Silverlight {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryBase", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryByAttribute))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryExpression))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FetchExpression))]
    public class QueryBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FetchExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class FetchExpression : QueryBase {
        
        private string QueryField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Query {
            get {
                return this.QueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryField, value) != true)) {
                    this.QueryField = value;
                    this.RaisePropertyChanged("Query");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class QueryExpression : QueryBase {
        
        private ColumnSet ColumnSetField;
        
        private FilterExpression CriteriaField;
        
        private bool DistinctField;
        
        private string EntityNameField;
        
        private System.Collections.Generic.List<LinkEntity> LinkEntitiesField;
        
        private System.Collections.Generic.List<OrderExpression> OrdersField;
        
        private PagingInfo PageInfoField;
        
        private bool NoLockField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ColumnSet ColumnSet {
            get {
                return this.ColumnSetField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnSetField, value) != true)) {
                    this.ColumnSetField = value;
                    this.RaisePropertyChanged("ColumnSet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FilterExpression Criteria {
            get {
                return this.CriteriaField;
            }
            set {
                if ((object.ReferenceEquals(this.CriteriaField, value) != true)) {
                    this.CriteriaField = value;
                    this.RaisePropertyChanged("Criteria");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Distinct {
            get {
                return this.DistinctField;
            }
            set {
                if ((this.DistinctField.Equals(value) != true)) {
                    this.DistinctField = value;
                    this.RaisePropertyChanged("Distinct");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityName {
            get {
                return this.EntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityNameField, value) != true)) {
                    this.EntityNameField = value;
                    this.RaisePropertyChanged("EntityName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LinkEntity> LinkEntities {
            get {
                return this.LinkEntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkEntitiesField, value) != true)) {
                    this.LinkEntitiesField = value;
                    this.RaisePropertyChanged("LinkEntities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<OrderExpression> Orders {
            get {
                return this.OrdersField;
            }
            set {
                if ((object.ReferenceEquals(this.OrdersField, value) != true)) {
                    this.OrdersField = value;
                    this.RaisePropertyChanged("Orders");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PagingInfo PageInfo {
            get {
                return this.PageInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.PageInfoField, value) != true)) {
                    this.PageInfoField = value;
                    this.RaisePropertyChanged("PageInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool NoLock {
            get {
                return this.NoLockField;
            }
            set {
                if ((this.NoLockField.Equals(value) != true)) {
                    this.NoLockField = value;
                    this.RaisePropertyChanged("NoLock");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilterExpression", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class FilterExpression : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.List<ConditionExpression> ConditionsField;
        
        private LogicalOperator FilterOperatorField;
        
        private System.Collections.Generic.List<FilterExpression> FiltersField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ConditionExpression> Conditions {
            get {
                return this.ConditionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ConditionsField, value) != true)) {
                    this.ConditionsField = value;
                    this.RaisePropertyChanged("Conditions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogicalOperator FilterOperator {
            get {
                return this.FilterOperatorField;
            }
            set {
                if ((this.FilterOperatorField.Equals(value) != true)) {
                    this.FilterOperatorField = value;
                    this.RaisePropertyChanged("FilterOperator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<FilterExpression> Filters {
            get {
                return this.FiltersField;
            }
            set {
                if ((object.ReferenceEquals(this.FiltersField, value) != true)) {
                    this.FiltersField = value;
                    this.RaisePropertyChanged("Filters");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="LinkEntity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class LinkEntity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ColumnSet ColumnsField;
        
        private string EntityAliasField;
        
        private JoinOperator JoinOperatorField;
        
        private FilterExpression LinkCriteriaField;
        
        private System.Collections.Generic.List<LinkEntity> LinkEntitiesField;
        
        private string LinkFromAttributeNameField;
        
        private string LinkFromEntityNameField;
        
        private string LinkToAttributeNameField;
        
        private string LinkToEntityNameField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ColumnSet Columns {
            get {
                return this.ColumnsField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnsField, value) != true)) {
                    this.ColumnsField = value;
                    this.RaisePropertyChanged("Columns");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityAlias {
            get {
                return this.EntityAliasField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityAliasField, value) != true)) {
                    this.EntityAliasField = value;
                    this.RaisePropertyChanged("EntityAlias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JoinOperator JoinOperator {
            get {
                return this.JoinOperatorField;
            }
            set {
                if ((this.JoinOperatorField.Equals(value) != true)) {
                    this.JoinOperatorField = value;
                    this.RaisePropertyChanged("JoinOperator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FilterExpression LinkCriteria {
            get {
                return this.LinkCriteriaField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkCriteriaField, value) != true)) {
                    this.LinkCriteriaField = value;
                    this.RaisePropertyChanged("LinkCriteria");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LinkEntity> LinkEntities {
            get {
                return this.LinkEntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkEntitiesField, value) != true)) {
                    this.LinkEntitiesField = value;
                    this.RaisePropertyChanged("LinkEntities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkFromAttributeName {
            get {
                return this.LinkFromAttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkFromAttributeNameField, value) != true)) {
                    this.LinkFromAttributeNameField = value;
                    this.RaisePropertyChanged("LinkFromAttributeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkFromEntityName {
            get {
                return this.LinkFromEntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkFromEntityNameField, value) != true)) {
                    this.LinkFromEntityNameField = value;
                    this.RaisePropertyChanged("LinkFromEntityName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkToAttributeName {
            get {
                return this.LinkToAttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkToAttributeNameField, value) != true)) {
                    this.LinkToAttributeNameField = value;
                    this.RaisePropertyChanged("LinkToAttributeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinkToEntityName {
            get {
                return this.LinkToEntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkToEntityNameField, value) != true)) {
                    this.LinkToEntityNameField = value;
                    this.RaisePropertyChanged("LinkToEntityName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedEvent = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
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
}
