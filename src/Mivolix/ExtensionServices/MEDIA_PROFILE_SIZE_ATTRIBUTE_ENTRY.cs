namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY {
        
        private string size_nameField;
        
        private double dimension_xField;
        
        private bool dimension_xFieldSpecified;
        
        private double dimension_yField;
        
        private bool dimension_yFieldSpecified;
        
        private string dimension_unitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double dimension_x {
            get {
                return this.dimension_xField;
            }
            set {
                this.dimension_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_xSpecified {
            get {
                return this.dimension_xFieldSpecified;
            }
            set {
                this.dimension_xFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double dimension_y {
            get {
                return this.dimension_yField;
            }
            set {
                this.dimension_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_ySpecified {
            get {
                return this.dimension_yFieldSpecified;
            }
            set {
                this.dimension_yFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string dimension_unit {
            get {
                return this.dimension_unitField;
            }
            set {
                this.dimension_unitField = value;
            }
        }
    }
}
