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
    public class TrackCfg : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayLabelField;
        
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
    public class QJob {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBDocument", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class OBDocument {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttachSourcePath { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FXDIS.DocTypes DocType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FileBytes { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMerge { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBRecipient", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class OBRecipient {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CanonicalAddr { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContactTypeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayAddr { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRRFOn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRRSOn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FXDIS.OBNotify[] NotifyList { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBNotify", Namespace="http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg")]
    [System.SerializableAttribute()]
    public class OBNotify {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressTypeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CanonicalAddress { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayAddress { get; set; }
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
