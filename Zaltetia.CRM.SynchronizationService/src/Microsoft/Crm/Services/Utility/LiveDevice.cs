/*
 * Maps an XML document whose root element is Data onto an object through XmlSerializer attributes:
 * a version attribute plus User, Token, Expiry and ClockSkew elements. Token is kept as a raw XML
 * node, and Expiry and ClockSkew stay unparsed strings.
 */
using Microsoft.Xrm.Sdk;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Microsoft.Crm.Services.Utility
{
    [XmlRoot("Data")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class LiveDevice
    {
        [XmlAttribute(AttributeName = "version")]
        public Int32 Version { get; set; }

        [XmlElement("User")]
        public DeviceUserName User { get; set; }

        [XmlElement(Type = typeof(System.Xml.XmlNode), ElementName = "Token")]
        public XmlNode Token { get; set; }

        [XmlElement(Type = typeof(String), ElementName = "Expiry")]
        public String Expiry { get; set; }

        [XmlElement(Type = typeof(String), ElementName = "ClockSkew")]
        public String ClockSkew { get; set; }
    }
}
