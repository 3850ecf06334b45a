namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class CLOUD_INTERFACE_ENTRY {
        
        private string cloud_agent_modeField;
        
        private string cloud_agent_host_nameField;
        
        private int cloud_agent_port_numberField;
        
        private bool cloud_agent_port_numberFieldSpecified;
        
        private string cloud_agent_interface_typeField;
        
        private string cloud_agent_auto_login_settingField;

        private string cloud_agent_http_certificate_validation_modeField;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;

        private string cloud_agent_access_rights_relay_pointField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string cloud_agent_mode {
            get {
                return this.cloud_agent_modeField;
            }
            set {
                this.cloud_agent_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string cloud_agent_host_name {
            get {
                return this.cloud_agent_host_nameField;
            }
            set {
                this.cloud_agent_host_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string cloud_agent_interface_type {
            get {
                return this.cloud_agent_interface_typeField;
            }
            set {
                this.cloud_agent_interface_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string cloud_agent_auto_login_setting {
            get {
                return this.cloud_agent_auto_login_settingField;
            }
            set {
                this.cloud_agent_auto_login_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string cloud_agent_http_certificate_validation_mode {
            get {
                return this.cloud_agent_http_certificate_validation_modeField;
            }
            set {
                this.cloud_agent_http_certificate_validation_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string cloud_agent_access_rights_relay_point {
            get {
                return this.cloud_agent_access_rights_relay_pointField;
            }
            set {
                this.cloud_agent_access_rights_relay_pointField = value;
            }
        }
    }
}
