namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_ENTRY {
        
        private string idField;
        
        private string stateField;
        
        private MEDIA_PROFILE_GROUP_ENTRY group_informationField;
        
        private MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attributeField;
        
        private MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY media_attributeField;
        
        private string xjmf_attributeField;
        
        private MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY engine_attributeField;
        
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
        public MEDIA_PROFILE_GROUP_ENTRY group_information {
            get {
                return this.group_informationField;
            }
            set {
                this.group_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attribute {
            get {
                return this.size_attributeField;
            }
            set {
                this.size_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY media_attribute {
            get {
                return this.media_attributeField;
            }
            set {
                this.media_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string xjmf_attribute {
            get {
                return this.xjmf_attributeField;
            }
            set {
                this.xjmf_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY engine_attribute {
            get {
                return this.engine_attributeField;
            }
            set {
                this.engine_attributeField = value;
            }
        }
    }
}
