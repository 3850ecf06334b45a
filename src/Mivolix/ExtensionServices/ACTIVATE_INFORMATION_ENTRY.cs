namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public partial class ACTIVATE_INFORMATION_ENTRY {
        
        private string activate_modeField;
        
        private string activate_codeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string activate_mode {
            get {
                return this.activate_modeField;
            }
            set {
                this.activate_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string activate_code {
            get {
                return this.activate_codeField;
            }
            set {
                this.activate_codeField = value;
            }
        }
    }
}
