namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class CLOUD_ACCESS_ERROR_INFORMATION_ENTRY {
        
        private CLOUD_ACCESS_ACCOUNT_ENTRY cloud_access_account_informationField;
        
        private string resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CLOUD_ACCESS_ACCOUNT_ENTRY cloud_access_account_information {
            get {
                return this.cloud_access_account_informationField;
            }
            set {
                this.cloud_access_account_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
