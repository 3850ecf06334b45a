namespace Mivolix.ExtensionServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="update_cloud_access_account_informationRequest", WrapperNamespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsWrapped=true)]
    public partial class update_cloud_access_account_informationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cloud_access_account_information")]
        public CLOUD_ACCESS_ACCOUNT_ENTRY[] update_cloud_access_account_informationRequest1;
    }
}
