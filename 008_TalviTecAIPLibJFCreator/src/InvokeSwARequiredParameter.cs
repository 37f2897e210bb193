/*
 * An immutable bundle of the settings the ScanInvokeSwA method requires. The constructor is the
 * only way to fill it: it null-checks the values in parameter order, stores them, and the getters
 * return them unchanged.
 */
using System;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// ScanInvokeSwAメソッドで必須パラメータセットを表現する
    /// </summary>
    public class InvokeSwARequiredParameter
    {
        private readonly FileFormat fileFormat;
        /// <summary>
        /// The single constructor assigns every field, so these initial values are always replaced.
        /// </summary>
        private readonly string creatorID = "0";
        private readonly string webServiceUrl = "";
        private readonly string serviceID = "0";
        private readonly bool enableSendMessage;
        private readonly string mailAddress = "";

        public FileFormat FileFormat
        {
            get { return fileFormat; }
        }
        public string CreatorID
        {
            get { return creatorID; }
        }
        public string WebServiceUrl
        {
            get { return webServiceUrl; }
        }
        public string ServiceID
        {
            get { return serviceID; }
        }
        public bool EnableSendMessage
        {
            get { return enableSendMessage; }
        }
        public string MailAddress
        {
            get { return mailAddress; }
        }

        public InvokeSwARequiredParameter(FileFormat fileFormat, string creatorID, string webServiceUrl, string serviceID, bool enableSendMessage, string mailAddress)
        {
            if (fileFormat == null) throw new ArgumentNullException("fileFormat");
            if (creatorID == null) throw new ArgumentNullException("creatorID");
            if (webServiceUrl == null) throw new ArgumentNullException("webServiceUrl");
            if (serviceID == null) throw new ArgumentNullException("serviceID");
            // The mail address may be null only when message sending is off. For example (…,
            // false, null) is accepted and MailAddress then returns null, while (…, true, null)
            // throws. Nothing checks for empty strings, so an empty creator ID or URL is stored as
            // given.
            if (enableSendMessage && mailAddress == null) throw new ArgumentNullException("mailAddress");
                
            this.fileFormat = fileFormat;
            this.creatorID = creatorID;
            this.webServiceUrl = webServiceUrl;
            this.serviceID = serviceID;
            this.enableSendMessage = enableSendMessage;
            this.mailAddress = mailAddress;
        }
    }
}
