namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class CLOUD_ACCESS_ACCOUNT_ENTRY {
        
        private int cloud_agent_idField;
        
        private bool cloud_agent_idFieldSpecified;
        
        private string cloud_agent_nameField;
        
        private string cloud_agent_furiganaField;
        
        private string cloud_agent_host_nameField;
        
        private int cloud_agent_port_numberField;
        
        private bool cloud_agent_port_numberFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int cloud_agent_id {
            get {
                return this.cloud_agent_idField;
            }
            set {
                this.cloud_agent_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloud_agent_idSpecified {
            get {
                return this.cloud_agent_idFieldSpecified;
            }
            set {
                this.cloud_agent_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string cloud_agent_name {
            get {
                return this.cloud_agent_nameField;
            }
            set {
                this.cloud_agent_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cloud_agent_furigana {
            get {
                return this.cloud_agent_furiganaField;
            }
            set {
                this.cloud_agent_furiganaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string cloud_agent_host_name {
            get {
                return this.cloud_agent_host_nameField;
            }
            set {
                this.cloud_agent_host_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int cloud_agent_port_number {
            get {
                return this.cloud_agent_port_numberField;
            }
            set {
                this.cloud_agent_port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloud_agent_port_numberSpecified {
            get {
                return this.cloud_agent_port_numberFieldSpecified;
            }
            set {
                this.cloud_agent_port_numberFieldSpecified = value;
            }
        }
    }
}
