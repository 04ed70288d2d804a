namespace zenlaFen.Xrm.Sdk.Silverlight {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Money", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class Money : object, System.ComponentModel.INotifyPropertyChanged {
        
        private decimal ValueField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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
