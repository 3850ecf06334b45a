namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public partial class PAPER_CATALOG_PROFILE_ENTRY {
        
        private string idField;
        
        private string stateField;
        
        private string typeField;
        
        private PAPER_CATALOG_PROFILE_ATTRIBUTE_ENTRY attributeField;
        
        private PAPER_CATALOG_PROFILE_ENGINE_ATTRIBUTE_ENTRY engine_attributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PAPER_CATALOG_PROFILE_ATTRIBUTE_ENTRY attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public PAPER_CATALOG_PROFILE_ENGINE_ATTRIBUTE_ENTRY engine_attribute {
            get {
                return this.engine_attributeField;
            }
            set {
                this.engine_attributeField = value;
            }
        }
    }
}
