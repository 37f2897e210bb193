namespace TalviTec.AIP.Solution.WelsaRix.AP4.Print
{
    #region Fax DataObjects

    /// <summary>
    /// Data set for Welsarix
    /// </summary>
    public class FXObject
    {

        /// <summary>
        /// Holds the job options and credentials for one fax. Every string defaults to empty rather
        /// than null.
        /// </summary>
        private bool isOnHold = false;

        /// <summary>
        /// msf backs NotifyOnFail and mss backs NotifyOnSucess. Their names differ from the
        /// property names.
        /// </summary>
        private bool msf = false;
        private bool mss = false;

        private string user = string.Empty;
        private string pass = string.Empty;
        private string attachmentName = string.Empty;
        private string attachmentPath = string.Empty;
        private string msgSchedule = string.Empty;
        private string billingCode = string.Empty;
        private string msgTracking = string.Empty;
        private string msgSubject = string.Empty;
        private string msgNote = string.Empty;
        private string msgEmNotify = string.Empty;
        /// <summary>
        /// Priority defaults to 50 if it is never set. This class does not check the range.
        /// </summary>
        private int priority = 50;

        /// <summary>        
        /// Default Constructor
        /// </summary>
        public FXObject() { }

        /// <summary>        
        /// SetGet Priority
        /// </summary>
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        /// <summary>        
        /// SetGet Username
        /// </summary>
        public string Username
        {
            get { return user; }
            set { user = value; }
        }
        /// <summary>        
        /// SetGet Password
        /// </summary>
        public string Password
        {
            get { return pass; }
            set { pass = value; }
        }
        /// <summary>        
        /// SetGet attachmentName
        /// </summary>
        public string AttachmentName
        {
            get { return attachmentName; }
            set { attachmentName = value; }
        }
        /// <summary>        
        /// SetGet attachmentPath
        /// </summary>
        public string AttachmentPath
        {
            get { return attachmentPath; }
            set { attachmentPath = value; }
        }
        /// <summary>        
        /// SetGet msgSchedule
        /// </summary>
        public string MessageSchedule
        {
            get { return msgSchedule; }
            set { msgSchedule = value; }
        }
        /// <summary>        
        /// SetGet BillingCode
        /// </summary>
        public string BillingCode
        {
            get { return billingCode; }
            set { billingCode = value; }
        }
        /// <summary>        
        /// SetGet MessageTracking
        /// </summary>
        public string MessageTracking
        {
            get { return msgTracking; }
            set { msgTracking = value; }
        }
        /// <summary>        
        /// SetGet MessageSubject
        /// </summary>
        public string MessageSubject
        {
            get { return msgSubject; }
            set { msgSubject = value; }
        }
        /// <summary>        
        /// SetGet MessageNote
        /// </summary>
        public string MessageNote
        {
            get { return msgNote; }
            set { msgNote = value; }
        }
        /// <summary>        
        /// SetGet MessageEmailNotify
        /// </summary>
        public string MessageEmailNotify
        {
            get { return msgEmNotify; }
            set { msgEmNotify = value; }
        }
        /// <summary>        
        /// SetGet if it is OnHold
        /// </summary>
        public bool IsOnHold
        {
            get { return isOnHold; }
            set { isOnHold = value; }
        }
        /// <summary>        
        /// SetGet NotifyOnSucess
        /// </summary>
        public bool NotifyOnSucess
        {
            get { return mss; }
            set { mss = value; }
        }
        /// <summary>        
        /// SetGet NotifyOnFail
        /// </summary>
        public bool NotifyOnFail
        {
            get { return msf; }
            set { msf = value; }
        }
        
    } // Structures for Fax Messages

    /// <summary>
    /// Data SET for Fax Recipient
    /// </summary>
    public class FXRecipient
    {

        /// <summary>
        /// IsRaw decides the recipient address type, 9 or 2, when the job is sent.
        /// </summary>
        private bool isRaw = false;

        /// <summary>
        /// Get/Set AddressID
        /// </summary>
        public string AddressID
        {
            get { return addressID; }
            set { addressID = value; }
        }
        /// <summary>
        /// Get/Set RecipientName
        /// </summary>
        public string RecipientName
        {
            get { return recipientName; }
            set { recipientName = value; }
        }
        /// <summary>
        /// Get/Set RecipientCompany
        /// </summary>
        public string RecipientCompany
        {
            get { return recipientCompany; }
            set { recipientCompany = value; }
        }
        /// <summary>
        /// Get/Set RecipientFax
        /// </summary>
        public string RecipientFax
        {
            get { return recipientFax; }
            set { recipientFax = value; }
        }
        /// <summary>
        /// Get/Set RecipientEmail
        /// </summary>
        public string RecipientEmail
        {
            get { return recipientEmail; }
            set { recipientEmail = value; }
        }
        /// <summary>
        /// Get/Set RecipientNotifyEmail
        /// </summary>
        public string RecipientNotifyEmail
        {
            get { return recipientNotifyEmail; }
            set { recipientNotifyEmail = value; }
        }
        /// <summary>
        /// Get/Set IsRaw
        /// </summary>
        public bool IsRaw
        {
            get { return isRaw; }
            set { isRaw = value; }
        }

        private string recipientName = string.Empty;
        private string recipientCompany = string.Empty;
        private string recipientFax = string.Empty;
        private string recipientEmail = string.Empty;
        private string recipientNotifyEmail = string.Empty;
        /// <summary>
        /// AddressID defaults to the string "0" when no ID is given.
        /// </summary>
        private string addressID = "0";

        /// <summary>
        /// Constructor with Name, Company, Fax, Email, NotifyEmail, IsRaw
        /// </summary>
        public FXRecipient(string name, string company, string fax, string email, string notifyemail, bool israw)
        {
            // The six-argument constructor keeps the default AddressID of "0".
            isRaw = israw;
            recipientCompany = company;
            recipientEmail = email;
            recipientFax = fax;
            recipientNotifyEmail = notifyemail;
            recipientName = name;
        }
        /// <summary>
        /// Constructor with Name, Company, Fax, Email, NotifyEmail, IsRaw, AddressID
        /// </summary>
        public FXRecipient(string name, string company, string fax, string email, string notifyemail, bool israw, string addressID)
        {
            isRaw = israw;
            recipientCompany = company;
            recipientEmail = email;
            recipientFax = fax;
            recipientNotifyEmail = notifyemail;
            recipientName = name;
            this.addressID = addressID;
        }
        /// <summary>        
        /// Default Constructor
        /// </summary>
        public FXRecipient() { }
    }

    /// <summary>
    /// Data SET for sender information
    /// </summary>
    public class Sender
    {

        /// <summary>
        /// Get/Set Sender Name
        /// </summary>
        public string SenderName
        {
            get { return senderName; }
            set { senderName = value; }
        }
        /// <summary>
        /// Get/Set Sender Email
        /// </summary>
        public string SenderEmail
        {
            get { return senderEmail; }
            set { senderEmail = value; }
        }
        /// <summary>
        /// Get/Set Sender Fax
        /// </summary>
        public string SenderFax
        {
            get { return senderFax; }
            set { senderFax = value; }
        }
        /// <summary>
        /// Get/Set Sender Phone
        /// </summary>
        public string SenderPhone
        {
            get { return senderPhone; }
            set { senderPhone = value; }
        }
        /// <summary>
        /// Get/Set Sender Company
        /// </summary>
        public string SenderCompany
        {
            get { return senderCompany; }
            set { senderCompany = value; }
        }
        /// <summary>
        /// Get/Set Sender UN
        /// </summary>
        public string SenderUN
        {
            get { return senderUN; }
            set { senderUN = value; }
        }
        /// <summary>
        /// Get/Set Sender PWD
        /// </summary>
        public string SenderPWD
        {
            get { return senderPWD; }
            set { senderPWD = value; }
        }

        private string senderEmail = string.Empty;
        private string senderName = string.Empty;
        private string senderCompany = string.Empty;
        private string senderPhone = string.Empty;
        private string senderFax = string.Empty;
        private string senderUN = string.Empty;
        private string senderPWD = string.Empty;

        /// <summary>        
        /// Default Constructor
        /// </summary>
        public Sender() { }
    }
    /// <summary>
    /// Data set for Fax Attachment   
    /// </summary>
    public class AttachDoc
    {
        /// <summary>
        /// Get/Set CoverPageID
        /// </summary>
        public string CoverPageID
        {
            get { return cpID; }
            set { cpID = value; }
        }
        /// <summary>
        /// Get/Set CoverPageName
        /// </summary>
        public string CoverPageName
        {
            get { return cpName; }
            set { cpName = value; }
        }
        /// <summary>
        /// Get/Set CoverPagePath
        /// </summary>
        public string CoverPagePath
        {
            get { return cpPath; }
            set { cpPath = value; }
        }
        /// <summary>
        /// Get/Set IsMergeDoc
        /// </summary>
        public bool IsMergeDoc
        {
            get { return ismerge; }
            set { ismerge = value; }
        }

        private string cpID = string.Empty;
        private string cpName = string.Empty;
        private string cpPath = string.Empty;
        /// <summary>
        /// A new AttachDoc counts as a merge document by default. Callers attaching a cover page
        /// file must set IsMergeDoc to false, or the file is not read and CoverPageID must be
        /// numeric.
        /// </summary>
        private bool ismerge = true;

        /// <summary>        
        /// Default Constructor
        /// </summary>
        public AttachDoc() { }
    }


    #endregion
}
