namespace Mivolix.ExtensionServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="update_size_profile_informationRequest", WrapperNamespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsWrapped=true)]
    public partial class update_size_profile_informationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("size_profile_information")]
        public SIZE_PROFILE_ENTRY[] update_size_profile_informationRequest1;
    }
}
