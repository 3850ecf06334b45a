namespace Mivolix.ExtensionServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="add_media_profile_informationRequest", WrapperNamespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsWrapped=true)]
    public partial class add_media_profile_informationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("media_profile_information")]
        public MEDIA_PROFILE_ENTRY[] add_media_profile_informationRequest1;
    }
}
