namespace Mivolix.ExtensionServices {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class get_cloud_access_account_information_listResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string result;
        
        [System.Xml.Serialization.XmlElementAttribute("cloud_access_account_information", Order=1)]
        public CLOUD_ACCESS_ACCOUNT_ENTRY[] cloud_access_account_information;
    }
}
