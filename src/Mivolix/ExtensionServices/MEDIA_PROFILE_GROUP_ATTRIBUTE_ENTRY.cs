namespace Mivolix.ExtensionServices {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kyoceramita.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY {
        
        private string nameField;
        
        private string descriptionField;
        
        private int weightField;
        
        private bool weightFieldSpecified;
        
        private string color_nameField;
        
        private string custom_color_nameField;
        
        private string tab_collation_orderField;
        
        private double tab_widthField;
        
        private bool tab_widthFieldSpecified;
        
        private string tab_edgeField;
        
        private double tab_extension_distanceField;
        
        private bool tab_extension_distanceFieldSpecified;
        
        private double tab_offsetField;
        
        private bool tab_offsetFieldSpecified;
        
        private int tab_per_bankField;
        
        private bool tab_per_bankFieldSpecified;
        
        private string textureField;
        
        private int brightnessField;
        
        private bool brightnessFieldSpecified;
        
        private string hole_typeField;
        
        private string paper_typeField;
        
        private string paper_type_detailField;
        
        private string printing_technologyField;
        
        private int set_countField;
        
        private bool set_countFieldSpecified;
        
        private string media_front_color_profileField;
        
        private string media_back_color_profileField;
        
        private int thicknessField;
        
        private bool thicknessFieldSpecified;
        
        private string in_trayField;
        
        private string us_basic_sizeField;
        
        private string imageable_sidesField;
        
        private string gradeField;
        
        private string opacityField;
        
        private double opacity_levelField;
        
        private bool opacity_levelFieldSpecified;
        
        private int pre_printedField;
        
        private bool pre_printedFieldSpecified;
        
        private int recycled_contentField;
        
        private bool recycled_contentFieldSpecified;
        
        private string front_coatingField;
        
        private string back_coatingField;
        
        private int cie_tintField;
        
        private bool cie_tintFieldSpecified;
        
        private int cie_whitenessField;
        
        private bool cie_whitenessFieldSpecified;
        
        private int front_gloss_valueField;
        
        private bool front_gloss_valueFieldSpecified;
        
        private int back_gloss_valueField;
        
        private bool back_gloss_valueFieldSpecified;
        
        private double cie_lab_color_lField;
        
        private bool cie_lab_color_lFieldSpecified;
        
        private double cie_lab_color_aField;
        
        private bool cie_lab_color_aFieldSpecified;
        
        private double cie_lab_color_bField;
        
        private bool cie_lab_color_bFieldSpecified;
        
        private string media_unitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string color_name {
            get {
                return this.color_nameField;
            }
            set {
                this.color_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string custom_color_name {
            get {
                return this.custom_color_nameField;
            }
            set {
                this.custom_color_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string tab_collation_order {
            get {
                return this.tab_collation_orderField;
            }
            set {
                this.tab_collation_orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double tab_width {
            get {
                return this.tab_widthField;
            }
            set {
                this.tab_widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_widthSpecified {
            get {
                return this.tab_widthFieldSpecified;
            }
            set {
                this.tab_widthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string tab_edge {
            get {
                return this.tab_edgeField;
            }
            set {
                this.tab_edgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public double tab_extension_distance {
            get {
                return this.tab_extension_distanceField;
            }
            set {
                this.tab_extension_distanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_extension_distanceSpecified {
            get {
                return this.tab_extension_distanceFieldSpecified;
            }
            set {
                this.tab_extension_distanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double tab_offset {
            get {
                return this.tab_offsetField;
            }
            set {
                this.tab_offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_offsetSpecified {
            get {
                return this.tab_offsetFieldSpecified;
            }
            set {
                this.tab_offsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int tab_per_bank {
            get {
                return this.tab_per_bankField;
            }
            set {
                this.tab_per_bankField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_per_bankSpecified {
            get {
                return this.tab_per_bankFieldSpecified;
            }
            set {
                this.tab_per_bankFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string texture {
            get {
                return this.textureField;
            }
            set {
                this.textureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int brightness {
            get {
                return this.brightnessField;
            }
            set {
                this.brightnessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool brightnessSpecified {
            get {
                return this.brightnessFieldSpecified;
            }
            set {
                this.brightnessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string hole_type {
            get {
                return this.hole_typeField;
            }
            set {
                this.hole_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string paper_type {
            get {
                return this.paper_typeField;
            }
            set {
                this.paper_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string paper_type_detail {
            get {
                return this.paper_type_detailField;
            }
            set {
                this.paper_type_detailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string printing_technology {
            get {
                return this.printing_technologyField;
            }
            set {
                this.printing_technologyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int set_count {
            get {
                return this.set_countField;
            }
            set {
                this.set_countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool set_countSpecified {
            get {
                return this.set_countFieldSpecified;
            }
            set {
                this.set_countFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string media_front_color_profile {
            get {
                return this.media_front_color_profileField;
            }
            set {
                this.media_front_color_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string media_back_color_profile {
            get {
                return this.media_back_color_profileField;
            }
            set {
                this.media_back_color_profileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thicknessSpecified {
            get {
                return this.thicknessFieldSpecified;
            }
            set {
                this.thicknessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string in_tray {
            get {
                return this.in_trayField;
            }
            set {
                this.in_trayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string us_basic_size {
            get {
                return this.us_basic_sizeField;
            }
            set {
                this.us_basic_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string imageable_sides {
            get {
                return this.imageable_sidesField;
            }
            set {
                this.imageable_sidesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string grade {
            get {
                return this.gradeField;
            }
            set {
                this.gradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string opacity {
            get {
                return this.opacityField;
            }
            set {
                this.opacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public double opacity_level {
            get {
                return this.opacity_levelField;
            }
            set {
                this.opacity_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opacity_levelSpecified {
            get {
                return this.opacity_levelFieldSpecified;
            }
            set {
                this.opacity_levelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public int pre_printed {
            get {
                return this.pre_printedField;
            }
            set {
                this.pre_printedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pre_printedSpecified {
            get {
                return this.pre_printedFieldSpecified;
            }
            set {
                this.pre_printedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public int recycled_content {
            get {
                return this.recycled_contentField;
            }
            set {
                this.recycled_contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recycled_contentSpecified {
            get {
                return this.recycled_contentFieldSpecified;
            }
            set {
                this.recycled_contentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string front_coating {
            get {
                return this.front_coatingField;
            }
            set {
                this.front_coatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string back_coating {
            get {
                return this.back_coatingField;
            }
            set {
                this.back_coatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public int cie_tint {
            get {
                return this.cie_tintField;
            }
            set {
                this.cie_tintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_tintSpecified {
            get {
                return this.cie_tintFieldSpecified;
            }
            set {
                this.cie_tintFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public int cie_whiteness {
            get {
                return this.cie_whitenessField;
            }
            set {
                this.cie_whitenessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_whitenessSpecified {
            get {
                return this.cie_whitenessFieldSpecified;
            }
            set {
                this.cie_whitenessFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public int front_gloss_value {
            get {
                return this.front_gloss_valueField;
            }
            set {
                this.front_gloss_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_gloss_valueSpecified {
            get {
                return this.front_gloss_valueFieldSpecified;
            }
            set {
                this.front_gloss_valueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public int back_gloss_value {
            get {
                return this.back_gloss_valueField;
            }
            set {
                this.back_gloss_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_gloss_valueSpecified {
            get {
                return this.back_gloss_valueFieldSpecified;
            }
            set {
                this.back_gloss_valueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public double cie_lab_color_l {
            get {
                return this.cie_lab_color_lField;
            }
            set {
                this.cie_lab_color_lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_lab_color_lSpecified {
            get {
                return this.cie_lab_color_lFieldSpecified;
            }
            set {
                this.cie_lab_color_lFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public double cie_lab_color_a {
            get {
                return this.cie_lab_color_aField;
            }
            set {
                this.cie_lab_color_aField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_lab_color_aSpecified {
            get {
                return this.cie_lab_color_aFieldSpecified;
            }
            set {
                this.cie_lab_color_aFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public double cie_lab_color_b {
            get {
                return this.cie_lab_color_bField;
            }
            set {
                this.cie_lab_color_bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_lab_color_bSpecified {
            get {
                return this.cie_lab_color_bFieldSpecified;
            }
            set {
                this.cie_lab_color_bFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public string media_unit {
            get {
                return this.media_unitField;
            }
            set {
                this.media_unitField = value;
            }
        }
    }
}
