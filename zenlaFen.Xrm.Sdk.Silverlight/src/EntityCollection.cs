namespace zenlaFen.Xrm.Sdk.Silverlight {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class EntityCollection : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.List<Entity> EntitiesField;
        
        private string EntityNameField;
        
        private string MinActiveRowVersionField;
        
        private bool MoreRecordsField;
        
        private string PagingCookieField;
        
        private int TotalRecordCountField;
        
        private bool TotalRecordCountLimitExceededField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Entity> Entities {
            get {
                return this.EntitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.EntitiesField, value) != true)) {
                    this.EntitiesField = value;
                    this.RaisePropertyChanged("Entities");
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
        public string MinActiveRowVersion {
            get {
                return this.MinActiveRowVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.MinActiveRowVersionField, value) != true)) {
                    this.MinActiveRowVersionField = value;
                    this.RaisePropertyChanged("MinActiveRowVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MoreRecords {
            get {
                return this.MoreRecordsField;
            }
            set {
                if ((this.MoreRecordsField.Equals(value) != true)) {
                    this.MoreRecordsField = value;
                    this.RaisePropertyChanged("MoreRecords");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PagingCookie {
            get {
                return this.PagingCookieField;
            }
            set {
                if ((object.ReferenceEquals(this.PagingCookieField, value) != true)) {
                    this.PagingCookieField = value;
                    this.RaisePropertyChanged("PagingCookie");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalRecordCount {
            get {
                return this.TotalRecordCountField;
            }
            set {
                if ((this.TotalRecordCountField.Equals(value) != true)) {
                    this.TotalRecordCountField = value;
                    this.RaisePropertyChanged("TotalRecordCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TotalRecordCountLimitExceeded {
            get {
                return this.TotalRecordCountLimitExceededField;
            }
            set {
                if ((this.TotalRecordCountLimitExceededField.Equals(value) != true)) {
                    this.TotalRecordCountLimitExceededField = value;
                    this.RaisePropertyChanged("TotalRecordCountLimitExceeded");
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
