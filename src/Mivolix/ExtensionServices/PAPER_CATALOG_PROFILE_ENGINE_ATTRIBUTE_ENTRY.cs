namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public partial class PAPER_CATALOG_PROFILE_ENGINE_ATTRIBUTE_ENTRY {
        
        private int distance_between_headField;
        
        private bool distance_between_headFieldSpecified;
        
        private int adjust_decurlField;
        
        private bool adjust_decurlFieldSpecified;
        
        private int adjust_paper_timing_1_sideField;
        
        private bool adjust_paper_timing_1_sideFieldSpecified;
        
        private int adjust_paper_timing_2_sideField;
        
        private bool adjust_paper_timing_2_sideFieldSpecified;
        
        private int adjust_centering_1_sideField;
        
        private bool adjust_centering_1_sideFieldSpecified;
        
        private int adjust_centering_2_sideField;
        
        private bool adjust_centering_2_sideFieldSpecified;
        
        private int adjust_paper_loop_amountField;
        
        private bool adjust_paper_loop_amountFieldSpecified;
        
        private int adjust_paper_speed_tipField;
        
        private bool adjust_paper_speed_tipFieldSpecified;
        
        private int adjust_paper_speed_endField;
        
        private bool adjust_paper_speed_endFieldSpecified;
        
        private int low_feed_modeField;
        
        private bool low_feed_modeFieldSpecified;
        
        private string adjust_feed_deckField;
        
        private string adjust_decurl_de_unitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int distance_between_head {
            get {
                return this.distance_between_headField;
            }
            set {
                this.distance_between_headField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distance_between_headSpecified {
            get {
                return this.distance_between_headFieldSpecified;
            }
            set {
                this.distance_between_headFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int adjust_decurl {
            get {
                return this.adjust_decurlField;
            }
            set {
                this.adjust_decurlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_decurlSpecified {
            get {
                return this.adjust_decurlFieldSpecified;
            }
            set {
                this.adjust_decurlFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int adjust_paper_timing_1_side {
            get {
                return this.adjust_paper_timing_1_sideField;
            }
            set {
                this.adjust_paper_timing_1_sideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_paper_timing_1_sideSpecified {
            get {
                return this.adjust_paper_timing_1_sideFieldSpecified;
            }
            set {
                this.adjust_paper_timing_1_sideFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int adjust_paper_timing_2_side {
            get {
                return this.adjust_paper_timing_2_sideField;
            }
            set {
                this.adjust_paper_timing_2_sideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_paper_timing_2_sideSpecified {
            get {
                return this.adjust_paper_timing_2_sideFieldSpecified;
            }
            set {
                this.adjust_paper_timing_2_sideFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int adjust_centering_1_side {
            get {
                return this.adjust_centering_1_sideField;
            }
            set {
                this.adjust_centering_1_sideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_centering_1_sideSpecified {
            get {
                return this.adjust_centering_1_sideFieldSpecified;
            }
            set {
                this.adjust_centering_1_sideFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int adjust_centering_2_side {
            get {
                return this.adjust_centering_2_sideField;
            }
            set {
                this.adjust_centering_2_sideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_centering_2_sideSpecified {
            get {
                return this.adjust_centering_2_sideFieldSpecified;
            }
            set {
                this.adjust_centering_2_sideFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int adjust_paper_loop_amount {
            get {
                return this.adjust_paper_loop_amountField;
            }
            set {
                this.adjust_paper_loop_amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_paper_loop_amountSpecified {
            get {
                return this.adjust_paper_loop_amountFieldSpecified;
            }
            set {
                this.adjust_paper_loop_amountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int adjust_paper_speed_tip {
            get {
                return this.adjust_paper_speed_tipField;
            }
            set {
                this.adjust_paper_speed_tipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_paper_speed_tipSpecified {
            get {
                return this.adjust_paper_speed_tipFieldSpecified;
            }
            set {
                this.adjust_paper_speed_tipFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int adjust_paper_speed_end {
            get {
                return this.adjust_paper_speed_endField;
            }
            set {
                this.adjust_paper_speed_endField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjust_paper_speed_endSpecified {
            get {
                return this.adjust_paper_speed_endFieldSpecified;
            }
            set {
                this.adjust_paper_speed_endFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int low_feed_mode {
            get {
                return this.low_feed_modeField;
            }
            set {
                this.low_feed_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool low_feed_modeSpecified {
            get {
                return this.low_feed_modeFieldSpecified;
            }
            set {
                this.low_feed_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string adjust_feed_deck {
            get {
                return this.adjust_feed_deckField;
            }
            set {
                this.adjust_feed_deckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string adjust_decurl_de_unit {
            get {
                return this.adjust_decurl_de_unitField;
            }
            set {
                this.adjust_decurl_de_unitField = value;
            }
        }
    }
}
