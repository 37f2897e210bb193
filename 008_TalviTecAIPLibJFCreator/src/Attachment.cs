/*
 * Fills the Attachment element under the request prototype of a job flow document. The constructor
 * builds a Serialization bound to that element's XPath, the SJFI and the file format, and Write
 * passes the document to it. The Linearize property reads and writes the setting held by that
 * Serialization, so set it before calling Write.
 */
using System.Xml;
using TalviTec.AIP.Lib.DevCapDB;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// Attachmentエレメント配下を構成する。
    /// </summary>
    internal class Attachment
    {
        private const string ATTACHMENT_XPATH = "//jt:ProcessRequest/jt:DocumentProcess/jt:Invoke/jt:Request/jt:Prototype/jt:Attachment";
        private readonly Serialization serialization;
        private readonly SJFI sjfi;
        private readonly FileFormat fileFormat;

        internal Linearize Linearize
        {
            get { return serialization.Linearize; }
            set { serialization.Linearize = value; }
        }

        internal Attachment(SJFI sjfi, FileFormat fileFormat)
        {
            this.sjfi = sjfi;
            this.fileFormat = fileFormat;
            this.serialization = new Serialization(this.sjfi, ATTACHMENT_XPATH, this.fileFormat);
        }

        /// <summary>
        /// XmlNodeにAttachmentのイメージをセットする。
        /// </summary>
        internal void Write(XmlDocument document)
        {
            serialization.WriteSerialization(document);
        }
    }
}
