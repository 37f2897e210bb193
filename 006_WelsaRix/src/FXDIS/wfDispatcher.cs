namespace FXDIS {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FXDIS.wfDispatcher")]
    public interface wfDispatcher {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/ServerStatus", ReplyAction="http://tempuri.org/wfDispatcher/ServerStatusResponse")]
        string ServerStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/InvokeGateway", ReplyAction="http://tempuri.org/wfDispatcher/InvokeGatewayResponse")]
        void InvokeGateway(string agentID, string licStatus, string evalInfo, string plkGW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/QuerySchedule", ReplyAction="http://tempuri.org/wfDispatcher/QueryScheduleResponse")]
        string QuerySchedule();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetEmailQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetEmailQueueResponse")]
        FXDIS.QJob GetEmailQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetFtpQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetFtpQueueResponse")]
        FXDIS.QJob GetFtpQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetHttpQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetHttpQueueResponse")]
        FXDIS.QJob GetHttpQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetFileQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetFileQueueResponse")]
        FXDIS.QJob GetFileQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetPrintQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetPrintQueueResponse")]
        FXDIS.QJob GetPrintQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetInternalQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetInternalQueueResponse")]
        FXDIS.QJob GetInternalQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/DispatcherSendMessage", ReplyAction="http://tempuri.org/wfDispatcher/DispatcherSendMessageResponse")]
        bool DispatcherSendMessage(FXDIS.QJob qjob, int type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/FilterGateway", ReplyAction="http://tempuri.org/wfDispatcher/FilterGatewayResponse")]
        bool FilterGateway(int gType, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/AuthenticateGateway", ReplyAction="http://tempuri.org/wfDispatcher/AuthenticateGatewayResponse")]
        long AuthenticateGateway(int gType, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/SendFax", ReplyAction="http://tempuri.org/wfDispatcher/SendFaxResponse")]
        string SendFax(long userID, string senderName, string subject, string note, int priority, bool isRawFax, string[] recpName, string[] recpAddress, string[] documentName, object[] documentBytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/SendMessage", ReplyAction="http://tempuri.org/wfDispatcher/SendMessageResponse")]
        string SendMessage(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, string scheduleDate, int priority, bool isOnHold, bool mss, bool msf, bool useDefaultCP, string[] trackLabels, string[] trackValues, string[] recpName, string[] recpCompName, string[] recpAddress, bool[] recpRawFax, bool[] recpEmail, string[] recpNotifyAddr, bool[] recpIsRRFOn, bool[] recpIsRRSOn, string[] docNames, string[] docPaths, object[] docBytes, bool[] docIsMerges);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/Send", ReplyAction="http://tempuri.org/wfDispatcher/SendResponse")]
        string Send(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, int priority, string scheduleDate, bool isOnHold, bool mss, bool msf, bool useDefaultNotify, bool useDefaultCP, FXDIS.OBDocument[] documents, FXDIS.OBRecipient[] recipients, FXDIS.TrackRec[] trackings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/SendEmail", ReplyAction="http://tempuri.org/wfDispatcher/SendEmailResponse")]
        string SendEmail(string userID, string senderEmail, string recpEmail, string subject, string note);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/PurgeItems", ReplyAction="http://tempuri.org/wfDispatcher/PurgeItemsResponse")]
        object[] PurgeItems(string ID, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/AutoSync", ReplyAction="http://tempuri.org/wfDispatcher/AutoSyncResponse")]
        void AutoSync(string id);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackCfg", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FXDIS.TrackRec))]
    public class TrackCfg : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayLabelField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayLabel {
            get {
                return this.DisplayLabelField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayLabelField, value) != true)) {
                    this.DisplayLabelField = value;
                    this.RaisePropertyChanged("DisplayLabel");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QJob", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class QJob : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBDocument", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class OBDocument : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttachSourcePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FXDIS.DocTypes DocTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DocumentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] FileBytesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMergeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttachSourcePath {
            get {
                return this.AttachSourcePathField;
            }
            set {
                if ((object.ReferenceEquals(this.AttachSourcePathField, value) != true)) {
                    this.AttachSourcePathField = value;
                    this.RaisePropertyChanged("AttachSourcePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FXDIS.DocTypes DocType {
            get {
                return this.DocTypeField;
            }
            set {
                if ((this.DocTypeField.Equals(value) != true)) {
                    this.DocTypeField = value;
                    this.RaisePropertyChanged("DocType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentID {
            get {
                return this.DocumentIDField;
            }
            set {
                if ((this.DocumentIDField.Equals(value) != true)) {
                    this.DocumentIDField = value;
                    this.RaisePropertyChanged("DocumentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FileBytes {
            get {
                return this.FileBytesField;
            }
            set {
                if ((object.ReferenceEquals(this.FileBytesField, value) != true)) {
                    this.FileBytesField = value;
                    this.RaisePropertyChanged("FileBytes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMerge {
            get {
                return this.IsMergeField;
            }
            set {
                if ((this.IsMergeField.Equals(value) != true)) {
                    this.IsMergeField = value;
                    this.RaisePropertyChanged("IsMerge");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBRecipient", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class OBRecipient : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AddressTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CanonicalAddrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ContactTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayAddrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRRFOnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRRSOnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FXDIS.OBNotify[] NotifyListField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressType {
            get {
                return this.AddressTypeField;
            }
            set {
                if ((this.AddressTypeField.Equals(value) != true)) {
                    this.AddressTypeField = value;
                    this.RaisePropertyChanged("AddressType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CanonicalAddr {
            get {
                return this.CanonicalAddrField;
            }
            set {
                if ((object.ReferenceEquals(this.CanonicalAddrField, value) != true)) {
                    this.CanonicalAddrField = value;
                    this.RaisePropertyChanged("CanonicalAddr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyNameField, value) != true)) {
                    this.CompanyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactTypeID {
            get {
                return this.ContactTypeIDField;
            }
            set {
                if ((this.ContactTypeIDField.Equals(value) != true)) {
                    this.ContactTypeIDField = value;
                    this.RaisePropertyChanged("ContactTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayAddr {
            get {
                return this.DisplayAddrField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayAddrField, value) != true)) {
                    this.DisplayAddrField = value;
                    this.RaisePropertyChanged("DisplayAddr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRRFOn {
            get {
                return this.IsRRFOnField;
            }
            set {
                if ((this.IsRRFOnField.Equals(value) != true)) {
                    this.IsRRFOnField = value;
                    this.RaisePropertyChanged("IsRRFOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRRSOn {
            get {
                return this.IsRRSOnField;
            }
            set {
                if ((this.IsRRSOnField.Equals(value) != true)) {
                    this.IsRRSOnField = value;
                    this.RaisePropertyChanged("IsRRSOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FXDIS.OBNotify[] NotifyList {
            get {
                return this.NotifyListField;
            }
            set {
                if ((object.ReferenceEquals(this.NotifyListField, value) != true)) {
                    this.NotifyListField = value;
                    this.RaisePropertyChanged("NotifyList");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBNotify", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class OBNotify : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AddressTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CanonicalAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayAddressField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressTypeID {
            get {
                return this.AddressTypeIDField;
            }
            set {
                if ((this.AddressTypeIDField.Equals(value) != true)) {
                    this.AddressTypeIDField = value;
                    this.RaisePropertyChanged("AddressTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CanonicalAddress {
            get {
                return this.CanonicalAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.CanonicalAddressField, value) != true)) {
                    this.CanonicalAddressField = value;
                    this.RaisePropertyChanged("CanonicalAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayAddress {
            get {
                return this.DisplayAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayAddressField, value) != true)) {
                    this.DisplayAddressField = value;
                    this.RaisePropertyChanged("DisplayAddress");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocTypes", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    public enum DocTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CoverPage = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MergeDocument = 1,
    }
}
