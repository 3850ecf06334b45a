namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY {
        
        private string[] certificate_signingField;
        
        private string certificate_verificationField;
        
        private string user_revocation_modeField;
        
        [System.Xml.Serialization.XmlElementAttribute("certificate_signing", Order=0)]
        public string[] certificate_signing {
            get {
                return this.certificate_signingField;
            }
            set {
                this.certificate_signingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string certificate_verification {
            get {
                return this.certificate_verificationField;
            }
            set {
                this.certificate_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string user_revocation_mode {
            get {
                return this.user_revocation_modeField;
            }
            set {
                this.user_revocation_modeField = value;
            }
        }
    }
}
