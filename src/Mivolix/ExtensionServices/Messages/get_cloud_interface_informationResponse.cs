namespace Mivolix.ExtensionServices {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class get_cloud_interface_informationResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string result;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CLOUD_INTERFACE_ENTRY cloud_interface_information;
    }
}
