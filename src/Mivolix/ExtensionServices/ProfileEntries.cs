namespace Mivolix.ExtensionServices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY {
        
        private int front_adjust_1Field;
        
        private bool front_adjust_1FieldSpecified;
        
        private int front_adjust_2Field;
        
        private bool front_adjust_2FieldSpecified;
        
        private int left_adjust_1Field;
        
        private bool left_adjust_1FieldSpecified;
        
        private int left_adjust_2Field;
        
        private bool left_adjust_2FieldSpecified;
        
        private int curl_correct_fuField;
        
        private bool curl_correct_fuFieldSpecified;
        
        private int curl_correct_fdField;
        
        private bool curl_correct_fdFieldSpecified;
        
        private int air_volumeField;
        
        private bool air_volumeFieldSpecified;
        
        private int gloss_adjustField;
        
        private bool gloss_adjustFieldSpecified;
        
        private double front_margine_adjustField;
        
        private bool front_margine_adjustFieldSpecified;
        
        private double back_margine_adjustField;
        
        private bool back_margine_adjustFieldSpecified;
        
        private int wrinkle_corrent_1Field;
        
        private bool wrinkle_corrent_1FieldSpecified;
        
        private int wrinkle_corrent_2Field;
        
        private bool wrinkle_corrent_2FieldSpecified;
        
        private int trans_voltage_1Field;
        
        private bool trans_voltage_1FieldSpecified;
        
        private int trans_voltage_2Field;
        
        private bool trans_voltage_2FieldSpecified;
        
        private string toner_limit_modeField;
        
        private string emboss_depthField;
        
        private int loop_adjustField;
        
        private bool loop_adjustFieldSpecified;
        
        private double zoom_1_xField;
        
        private bool zoom_1_xFieldSpecified;
        
        private double zoom_1_yField;
        
        private bool zoom_1_yFieldSpecified;
        
        private double zoom_2_xField;
        
        private bool zoom_2_xFieldSpecified;
        
        private double zoom_2_yField;
        
        private bool zoom_2_yFieldSpecified;
        
        private int head_distanceField;
        
        private bool head_distanceFieldSpecified;
        
        private int decal_duplexField;
        
        private bool decal_duplexFieldSpecified;
        
        private int decal_simplex_facedownField;
        
        private bool decal_simplex_facedownFieldSpecified;
        
        private int front_col_correctField;
        
        private bool front_col_correctFieldSpecified;
        
        private int rear_col_correctField;
        
        private bool rear_col_correctFieldSpecified;
        
        private int deck_adjustField;
        
        private bool deck_adjustFieldSpecified;
        
        private int negative_pressure_printField;
        
        private bool negative_pressure_printFieldSpecified;
        
        private int negative_pressure_intermediateField;
        
        private bool negative_pressure_intermediateFieldSpecified;
        
        private int hotair_assist_fanField;
        
        private bool hotair_assist_fanFieldSpecified;
        
        private double paper_inversion_matchField;
        
        private bool paper_inversion_matchFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int front_adjust_1 {
            get {
                return this.front_adjust_1Field;
            }
            set {
                this.front_adjust_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_adjust_1Specified {
            get {
                return this.front_adjust_1FieldSpecified;
            }
            set {
                this.front_adjust_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int front_adjust_2 {
            get {
                return this.front_adjust_2Field;
            }
            set {
                this.front_adjust_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_adjust_2Specified {
            get {
                return this.front_adjust_2FieldSpecified;
            }
            set {
                this.front_adjust_2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int left_adjust_1 {
            get {
                return this.left_adjust_1Field;
            }
            set {
                this.left_adjust_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool left_adjust_1Specified {
            get {
                return this.left_adjust_1FieldSpecified;
            }
            set {
                this.left_adjust_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int left_adjust_2 {
            get {
                return this.left_adjust_2Field;
            }
            set {
                this.left_adjust_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool left_adjust_2Specified {
            get {
                return this.left_adjust_2FieldSpecified;
            }
            set {
                this.left_adjust_2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int curl_correct_fu {
            get {
                return this.curl_correct_fuField;
            }
            set {
                this.curl_correct_fuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool curl_correct_fuSpecified {
            get {
                return this.curl_correct_fuFieldSpecified;
            }
            set {
                this.curl_correct_fuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int curl_correct_fd {
            get {
                return this.curl_correct_fdField;
            }
            set {
                this.curl_correct_fdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool curl_correct_fdSpecified {
            get {
                return this.curl_correct_fdFieldSpecified;
            }
            set {
                this.curl_correct_fdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int air_volume {
            get {
                return this.air_volumeField;
            }
            set {
                this.air_volumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool air_volumeSpecified {
            get {
                return this.air_volumeFieldSpecified;
            }
            set {
                this.air_volumeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int gloss_adjust {
            get {
                return this.gloss_adjustField;
            }
            set {
                this.gloss_adjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gloss_adjustSpecified {
            get {
                return this.gloss_adjustFieldSpecified;
            }
            set {
                this.gloss_adjustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public double front_margine_adjust {
            get {
                return this.front_margine_adjustField;
            }
            set {
                this.front_margine_adjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_margine_adjustSpecified {
            get {
                return this.front_margine_adjustFieldSpecified;
            }
            set {
                this.front_margine_adjustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double back_margine_adjust {
            get {
                return this.back_margine_adjustField;
            }
            set {
                this.back_margine_adjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_margine_adjustSpecified {
            get {
                return this.back_margine_adjustFieldSpecified;
            }
            set {
                this.back_margine_adjustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int wrinkle_corrent_1 {
            get {
                return this.wrinkle_corrent_1Field;
            }
            set {
                this.wrinkle_corrent_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrinkle_corrent_1Specified {
            get {
                return this.wrinkle_corrent_1FieldSpecified;
            }
            set {
                this.wrinkle_corrent_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int wrinkle_corrent_2 {
            get {
                return this.wrinkle_corrent_2Field;
            }
            set {
                this.wrinkle_corrent_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrinkle_corrent_2Specified {
            get {
                return this.wrinkle_corrent_2FieldSpecified;
            }
            set {
                this.wrinkle_corrent_2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int trans_voltage_1 {
            get {
                return this.trans_voltage_1Field;
            }
            set {
                this.trans_voltage_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trans_voltage_1Specified {
            get {
                return this.trans_voltage_1FieldSpecified;
            }
            set {
                this.trans_voltage_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int trans_voltage_2 {
            get {
                return this.trans_voltage_2Field;
            }
            set {
                this.trans_voltage_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trans_voltage_2Specified {
            get {
                return this.trans_voltage_2FieldSpecified;
            }
            set {
                this.trans_voltage_2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string toner_limit_mode {
            get {
                return this.toner_limit_modeField;
            }
            set {
                this.toner_limit_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string emboss_depth {
            get {
                return this.emboss_depthField;
            }
            set {
                this.emboss_depthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int loop_adjust {
            get {
                return this.loop_adjustField;
            }
            set {
                this.loop_adjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool loop_adjustSpecified {
            get {
                return this.loop_adjustFieldSpecified;
            }
            set {
                this.loop_adjustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public double zoom_1_x {
            get {
                return this.zoom_1_xField;
            }
            set {
                this.zoom_1_xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_1_xSpecified {
            get {
                return this.zoom_1_xFieldSpecified;
            }
            set {
                this.zoom_1_xFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public double zoom_1_y {
            get {
                return this.zoom_1_yField;
            }
            set {
                this.zoom_1_yField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_1_ySpecified {
            get {
                return this.zoom_1_yFieldSpecified;
            }
            set {
                this.zoom_1_yFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public double zoom_2_x {
            get {
                return this.zoom_2_xField;
            }
            set {
                this.zoom_2_xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_2_xSpecified {
            get {
                return this.zoom_2_xFieldSpecified;
            }
            set {
                this.zoom_2_xFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public double zoom_2_y {
            get {
                return this.zoom_2_yField;
            }
            set {
                this.zoom_2_yField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoom_2_ySpecified {
            get {
                return this.zoom_2_yFieldSpecified;
            }
            set {
                this.zoom_2_yFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int head_distance {
            get {
                return this.head_distanceField;
            }
            set {
                this.head_distanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool head_distanceSpecified {
            get {
                return this.head_distanceFieldSpecified;
            }
            set {
                this.head_distanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public int decal_duplex {
            get {
                return this.decal_duplexField;
            }
            set {
                this.decal_duplexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decal_duplexSpecified {
            get {
                return this.decal_duplexFieldSpecified;
            }
            set {
                this.decal_duplexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public int decal_simplex_facedown {
            get {
                return this.decal_simplex_facedownField;
            }
            set {
                this.decal_simplex_facedownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decal_simplex_facedownSpecified {
            get {
                return this.decal_simplex_facedownFieldSpecified;
            }
            set {
                this.decal_simplex_facedownFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int front_col_correct {
            get {
                return this.front_col_correctField;
            }
            set {
                this.front_col_correctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_col_correctSpecified {
            get {
                return this.front_col_correctFieldSpecified;
            }
            set {
                this.front_col_correctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public int rear_col_correct {
            get {
                return this.rear_col_correctField;
            }
            set {
                this.rear_col_correctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rear_col_correctSpecified {
            get {
                return this.rear_col_correctFieldSpecified;
            }
            set {
                this.rear_col_correctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public int deck_adjust {
            get {
                return this.deck_adjustField;
            }
            set {
                this.deck_adjustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deck_adjustSpecified {
            get {
                return this.deck_adjustFieldSpecified;
            }
            set {
                this.deck_adjustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public int negative_pressure_print {
            get {
                return this.negative_pressure_printField;
            }
            set {
                this.negative_pressure_printField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool negative_pressure_printSpecified {
            get {
                return this.negative_pressure_printFieldSpecified;
            }
            set {
                this.negative_pressure_printFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public int negative_pressure_intermediate {
            get {
                return this.negative_pressure_intermediateField;
            }
            set {
                this.negative_pressure_intermediateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool negative_pressure_intermediateSpecified {
            get {
                return this.negative_pressure_intermediateFieldSpecified;
            }
            set {
                this.negative_pressure_intermediateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public int hotair_assist_fan {
            get {
                return this.hotair_assist_fanField;
            }
            set {
                this.hotair_assist_fanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotair_assist_fanSpecified {
            get {
                return this.hotair_assist_fanFieldSpecified;
            }
            set {
                this.hotair_assist_fanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public double paper_inversion_match {
            get {
                return this.paper_inversion_matchField;
            }
            set {
                this.paper_inversion_matchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_inversion_matchSpecified {
            get {
                return this.paper_inversion_matchFieldSpecified;
            }
            set {
                this.paper_inversion_matchFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class SIZE_PROFILE_ENTRY {
        
        private string idField;
        
        private string stateField;
        
        private SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attributeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY size_attribute {
            get {
                return this.size_attributeField;
            }
            set {
                this.size_attributeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY {
        
        private string size_nameField;
        
        private double dimension_xField;
        
        private bool dimension_xFieldSpecified;
        
        private double dimension_yField;
        
        private bool dimension_yFieldSpecified;
        
        private string dimension_unitField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double dimension_x {
            get {
                return this.dimension_xField;
            }
            set {
                this.dimension_xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_xSpecified {
            get {
                return this.dimension_xFieldSpecified;
            }
            set {
                this.dimension_xFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double dimension_y {
            get {
                return this.dimension_yField;
            }
            set {
                this.dimension_yField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dimension_ySpecified {
            get {
                return this.dimension_yFieldSpecified;
            }
            set {
                this.dimension_yFieldSpecified = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class SIZE_PROFILE_ERROR_INFORMATION_ENTRY {
        
        private string profile_idField;
        
        private string resultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string profile_id {
            get {
                return this.profile_idField;
            }
            set {
                this.profile_idField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class SIZE_PROFILE_SORT_KEY_ENTRY {
        
        private string directionField;
        
        private string itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_ERROR_INFORMATION_ENTRY {
        
        private string profile_idField;
        
        private string resultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string profile_id {
            get {
                return this.profile_idField;
            }
            set {
                this.profile_idField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_SORT_KEY_ENTRY {
        
        private string directionField;
        
        private string itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_FILTER_KEY_ENTRY {
        
        private string[] filter_itemsField;
        
        private int numberField;
        
        private bool numberFieldSpecified;
        
        private int weight_minField;
        
        private bool weight_minFieldSpecified;
        
        private int weight_maxField;
        
        private bool weight_maxFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("filter_items", Order=0)]
        public string[] filter_items {
            get {
                return this.filter_itemsField;
            }
            set {
                this.filter_itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberSpecified {
            get {
                return this.numberFieldSpecified;
            }
            set {
                this.numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int weight_min {
            get {
                return this.weight_minField;
            }
            set {
                this.weight_minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weight_minSpecified {
            get {
                return this.weight_minFieldSpecified;
            }
            set {
                this.weight_minFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int weight_max {
            get {
                return this.weight_maxField;
            }
            set {
                this.weight_maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weight_maxSpecified {
            get {
                return this.weight_maxFieldSpecified;
            }
            set {
                this.weight_maxFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class EXPORT_FILE_INFORMATION_ENTRY {
        
        private string file_nameField;
        
        private BINARY_DATA_TYPE dataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BINARY_DATA_TYPE data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class BINARY_DATA_TYPE {
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        private byte[] valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute(DataType="base64Binary")]
        public byte[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class PAPER_CATALOG_ERROR_INFORMATION_ENTRY {
        
        private string profile_idField;
        
        private string resultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string profile_id {
            get {
                return this.profile_idField;
            }
            set {
                this.profile_idField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class PAPER_CATALOG_PROFILE_SORT_KEY_ENTRY {
        
        private string directionField;
        
        private string itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class PAPER_CATALOG_PROFILE_FILTER_KEY_ENTRY {
        
        private string profile_typeField;
        
        private string[] filter_itemsField;
        
        private string name_query_optionField;
        
        private string[] name_queryField;
        
        private string paper_sizeField;
        
        private string type_detailsField;
        
        private int numberField;
        
        private bool numberFieldSpecified;
        
        private int weight_minField;
        
        private bool weight_minFieldSpecified;
        
        private int weight_maxField;
        
        private bool weight_maxFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string profile_type {
            get {
                return this.profile_typeField;
            }
            set {
                this.profile_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("filter_items", Order=1)]
        public string[] filter_items {
            get {
                return this.filter_itemsField;
            }
            set {
                this.filter_itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string name_query_option {
            get {
                return this.name_query_optionField;
            }
            set {
                this.name_query_optionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("name_query", Order=3)]
        public string[] name_query {
            get {
                return this.name_queryField;
            }
            set {
                this.name_queryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string paper_size {
            get {
                return this.paper_sizeField;
            }
            set {
                this.paper_sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string type_details {
            get {
                return this.type_detailsField;
            }
            set {
                this.type_detailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberSpecified {
            get {
                return this.numberFieldSpecified;
            }
            set {
                this.numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int weight_min {
            get {
                return this.weight_minField;
            }
            set {
                this.weight_minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weight_minSpecified {
            get {
                return this.weight_minFieldSpecified;
            }
            set {
                this.weight_minFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int weight_max {
            get {
                return this.weight_maxField;
            }
            set {
                this.weight_maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weight_maxSpecified {
            get {
                return this.weight_maxFieldSpecified;
            }
            set {
                this.weight_maxFieldSpecified = value;
            }
        }
    }
}
