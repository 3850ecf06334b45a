namespace Mivolix.ExtensionServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="import_paper_catalog_informationRequest", WrapperNamespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsWrapped=true)]
    public partial class import_paper_catalog_informationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("paper_catalog_profile_information")]
        public PAPER_CATALOG_PROFILE_ENTRY[] import_paper_catalog_informationRequest1;
    }
}
