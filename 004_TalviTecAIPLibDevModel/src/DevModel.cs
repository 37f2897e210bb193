namespace TalviTec.AIP.Lib.DevModel {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.talvitec.co.jp/2005/ApeosiiX/JFSE/Device", IsNullable=false)]
    public class DeviceModelList {
        
        private DeviceModel[] deviceModelField;
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceModel")]
        public DeviceModel[] DeviceModel {
            get {
                return this.deviceModelField;
            }
            set {
                this.deviceModelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/ApeosiiX/JFSE/Device")]
    public class DeviceModel {
        
        private string nameField;
        
        private string oIDField;
        
        private string rOMField;
        
        private string sSMIField;
        
        private string dMPField;
        
        private string sJFIField;
        
        private string eWBField;
        
        private string[] deviceProductCodesField;
        
        private DeviceCulture[] deviceCulturesField;
        
        private ColorMode scannerColorModeField;
        
        private bool serializationXPSField;
        
        private ColorMode printColorModeField;

        private Format[] printFormatsField;

        private bool printJobTicketField;

        public DeviceModel() {
            this.serializationXPSField = false;
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string OID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        public string ROM {
            get {
                return this.rOMField;
            }
            set {
                this.rOMField = value;
            }
        }
        
        public string SSMI {
            get {
                return this.sSMIField;
            }
            set {
                this.sSMIField = value;
            }
        }
        
        public string DMP {
            get {
                return this.dMPField;
            }
            set {
                this.dMPField = value;
            }
        }
        
        public string SJFI {
            get {
                return this.sJFIField;
            }
            set {
                this.sJFIField = value;
            }
        }
        
        public string EWB {
            get {
                return this.eWBField;
            }
            set {
                this.eWBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DeviceProductCode", IsNullable=false)]
        public string[] DeviceProductCodes {
            get {
                return this.deviceProductCodesField;
            }
            set {
                this.deviceProductCodesField = value;
            }
        }
        
        public DeviceCulture[] DeviceCultures {
            get {
                return this.deviceCulturesField;
            }
            set {
                this.deviceCulturesField = value;
            }
        }
        
        public ColorMode ScannerColorMode {
            get {
                return this.scannerColorModeField;
            }
            set {
                this.scannerColorModeField = value;
            }
        }
        
        public bool SerializationXPS {
            get {
                return this.serializationXPSField;
            }
            set {
                this.serializationXPSField = value;
            }
        }
        
        public ColorMode PrintColorMode {
            get {
                return this.printColorModeField;
            }
            set {
                this.printColorModeField = value;
            }
        }
        
        public Format[] PrintFormats {
            get {
                return this.printFormatsField;
            }
            set {
                this.printFormatsField = value;
            }
        }
        
        public bool PrintJobTicket {
            get {
                return this.printJobTicketField;
            }
            set {
                this.printJobTicketField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/ApeosiiX/JFSE/Device")]
    public enum ColorMode {

        FullColor,

        Grayscale,

        BlackAndWhite,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/ApeosiiX/JFSE/Device")]
    public enum DeviceCulture {
        
        en,
        
        ja,
        
        ko,
        
        [System.Xml.Serialization.XmlEnumAttribute("zh-TW")]
        zhTW,
        
        [System.Xml.Serialization.XmlEnumAttribute("zh-CN")]
        zhCN,
        
        [System.Xml.Serialization.XmlEnumAttribute("th")]
        th,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.talvitec.co.jp/2005/ApeosiiX/JFSE/Device")]
    public enum Format {
        
        [System.Xml.Serialization.XmlEnumAttribute("TIFF/Single")]
        Tiff_Single,
        
        [System.Xml.Serialization.XmlEnumAttribute("TIFF/Multi")]
        Tiff_Multi,
        
        [System.Xml.Serialization.XmlEnumAttribute("TIFF/FX")]
        TiffFX,
        
        JFIF,
        
        PDF,
        
        DocuWorks,
        
        XPS,
    }
}
