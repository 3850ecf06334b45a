namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public partial class WIFI_ACCESS_POINT_INFORMATION_ENTRY {
        
        private string ssidField;
        
        private string securityField;
        
        private string bssidField;
        
        private string frequencyField;
        
        private int channelField;
        
        private int rssiField;
        
        private string wep_key_indexField;
        
        private string wep_keyField;
        
        private string pre_shared_keyField;
        
        private EAP_SECURITY_ENTRY eap_securityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string bssid {
            get {
                return this.bssidField;
            }
            set {
                this.bssidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int rssi {
            get {
                return this.rssiField;
            }
            set {
                this.rssiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string wep_key_index {
            get {
                return this.wep_key_indexField;
            }
            set {
                this.wep_key_indexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string wep_key {
            get {
                return this.wep_keyField;
            }
            set {
                this.wep_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string pre_shared_key {
            get {
                return this.pre_shared_keyField;
            }
            set {
                this.pre_shared_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public EAP_SECURITY_ENTRY eap_security {
            get {
                return this.eap_securityField;
            }
            set {
                this.eap_securityField = value;
            }
        }
    }
}
