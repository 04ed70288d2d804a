namespace zenlaFen.Xrm.Sdk.Silverlight {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Label", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class Label : object, System.ComponentModel.INotifyPropertyChanged {
        
        private LocalizedLabelCollection LocalizedLabelsField;
        
        private LocalizedLabel UserLocalizedLabelField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LocalizedLabelCollection LocalizedLabels {
            get {
                return this.LocalizedLabelsField;
            }
            set {
                if ((object.ReferenceEquals(this.LocalizedLabelsField, value) != true)) {
                    this.LocalizedLabelsField = value;
                    this.RaisePropertyChanged("LocalizedLabels");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LocalizedLabel UserLocalizedLabel {
            get {
                return this.UserLocalizedLabelField;
            }
            set {
                if ((object.ReferenceEquals(this.UserLocalizedLabelField, value) != true)) {
                    this.UserLocalizedLabelField = value;
                    this.RaisePropertyChanged("UserLocalizedLabel");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="LocalizedLabel", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class LocalizedLabel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<bool> IsManagedField;
        
        private string LabelField;
        
        private int LanguageCodeField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsManaged {
            get {
                return this.IsManagedField;
            }
            set {
                if ((this.IsManagedField.Equals(value) != true)) {
                    this.IsManagedField = value;
                    this.RaisePropertyChanged("IsManaged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LanguageCode {
            get {
                return this.LanguageCodeField;
            }
            set {
                if ((this.LanguageCodeField.Equals(value) != true)) {
                    this.LanguageCodeField = value;
                    this.RaisePropertyChanged("LanguageCode");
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LocalizedLabelCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="LocalizedLabel")]
    public class LocalizedLabelCollection : System.Collections.Generic.List<LocalizedLabel> {
    }
}
