using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Security;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.Apiservice.Property
{
    /// <summary>
    /// Property transfer object
    /// </summary>
    [SoapType("PropertyData", "http://property.apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class PropertyData
    {
        /// <summary>The managable entries id</summary>
        [ComVisible(true)]
        public int id;
        /// <summary>The managable entry's name</summary>
        [ComVisible(true)]
        public string name;
        /// <summary>The managable entry's value</summary>
        [ComVisible(true)]
        public TString value;
        /// <summary> Constructor for an empty transfer object. </summary>
        public PropertyData()
        {
        }

    }

    /// <summary>
    /// ResultSet Return Object
    /// </summary>
    [SoapType("ResultSetData", "http://property.apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class ResultSetData
    {
        /// <summary>The client context ID</summary>
        [ComVisible(true)]
        public string remoteRefId;
        /// <summary>The property entries count</summary>
        [ComVisible(true)]
        public int size;
        /// <summary> array of transfer objects containg the data</summary>
        [ComVisible(true)]
        public PropertyData[] data;
    }

    /// <summary>
    /// InternalApprovalPropertyData Return Object
    /// </summary>
    [SoapType("InternalApprovalPropertyData", "http://property.apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class InternalApprovalPropertyData
    {
        /// <summary>The transfer object which contain the internalvalue </summary>
        [ComVisible(true)]
        public TString internalValue;
        /// <summary>The exception description</summary>
        [ComVisible(true)]
        public ExceptionDesc excDesc;
    }

    /// <summary>
    /// Exception object Return Object
    /// </summary>
    [SoapType("ExceptionDesc", "http://property.apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class ExceptionDesc
    {
        /// <summary>The exception type  </summary>
        [ComVisible(true)]
        public int type;
        /// <summary>The exception type source </summary>
        [ComVisible(true)]
        public int source;
        /// <summary>The exception message </summary>
        [ComVisible(true)]
        public string msg;
    }

    /// <summary>
    /// Approval PropertyData Return Object
    /// </summary>
    [SoapType("ApprovalPropertyData", "http://property.apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class ApprovalPropertyData
    {
        /// <summary>The approval type</summary>
        [ComVisible(true)]
        public int approvalType;
        /// <summary>listid type</summary>
        [ComVisible(true)]
        public int id1;
        /// <summary>only for LIST type is set</summary>
        [ComVisible(true)]
        public int id2;
        /// <summary>The exception description</summary>
        [ComVisible(true)]
        public ExceptionDesc excDesc;
    }

    /// <summary>
    /// Approval PropertyDataHolder Return Object
    /// </summary>
    [SoapType("ApprovalPropertyDataHolder", "http://property.apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class ApprovalPropertyDataHolder
    {
        /// <summary>approval property value</summary>
        [ComVisible(true)]
        public TString value;
    }

}
