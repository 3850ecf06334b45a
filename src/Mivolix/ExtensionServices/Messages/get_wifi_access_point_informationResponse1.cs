namespace Mivolix.ExtensionServices {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class get_wifi_access_point_informationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", Order=0)]
        public get_wifi_access_point_informationResponse get_wifi_access_point_informationResponse;
    }
}
