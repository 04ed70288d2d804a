namespace Com.Zaltetia.Xpro.Apiservice.Core {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("UserDTO", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UserDTO {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string username;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string realname;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string description;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string email;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.DateTime creationdate;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("ServerTimeDTO", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ServerTimeDTO {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime dateTime;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int gmtOffset;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int dstOffset;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string timeZone;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("ByteReadResult", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ByteReadResult {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        [System.Xml.Serialization.SoapElementAttribute(DataType="base64Binary")]
        public byte[] b;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool closed;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ExceptionDesc excDesc;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("ExceptionDesc", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ExceptionDesc {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int type;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string msg;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("VoidHolder", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class VoidHolder {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ExceptionDesc excDesc;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("BoolHolder", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BoolHolder {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool value;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ExceptionDesc excDesc;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("IntHolder", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class IntHolder {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int value;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ExceptionDesc excDesc;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("LoginData", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class LoginData {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string sessionId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string[] propKeys;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TInteger[] propValues;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ExceptionDesc excDesc;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("SubscriptionEntryDTO", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SubscriptionEntryDTO {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int entryId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int type;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int listId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string logMsg;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string email;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime logDate;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int recipientId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int recipientState;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString[] stringData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TBoolean[] booleanData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TInteger[] integerData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDouble[] doubleData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDate[] dateData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TTime[] timeData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime[] datetimeData;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute("SubscriptionEntryRowSetData", "http://core.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SubscriptionEntryRowSetData {
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string remoteRefId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int rowCount;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int[] typedIndices;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public SubscriptionEntryDTO[] data;
    }
}
