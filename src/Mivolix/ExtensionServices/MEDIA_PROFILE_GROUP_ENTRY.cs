namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_GROUP_ENTRY {
        
        private string idField;
        
        private MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY attributeField;
        
        private string xjmf_attributeField;
        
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
        public MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string xjmf_attribute {
            get {
                return this.xjmf_attributeField;
            }
            set {
                this.xjmf_attributeField = value;
            }
        }
    }
}
