namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_CATALOG_CAPABILITY_ENTRY {
        
        private MEDIA_PROFILE_ENTRY[] media_profileField;
        
        private SIZE_PROFILE_ENTRY[] size_profileField;
        
        [System.Xml.Serialization.XmlElementAttribute("media_profile", Order=0)]
        public MEDIA_PROFILE_ENTRY[] media_profile {
            get {
                return this.media_profileField;
            }
            set {
                this.media_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("size_profile", Order=1)]
        public SIZE_PROFILE_ENTRY[] size_profile {
            get {
                return this.size_profileField;
            }
            set {
                this.size_profileField = value;
            }
        }
    }
}
