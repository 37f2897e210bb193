/*
 * A shared helper for looking up nodes in a job flow document by prefixed XPath.
 */
using System.Xml;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// JFScriptを操作する時に使用する共通的なメソッド群。
    /// </summary>
    internal class JFScliptOperator
    {
        private const string JobTemplateNamespace = "http://www.talvitec.co.jp/2003/12/ssm/jobTemplate";
        private const string JobTemplatePrefix = "jt";
        private const string SoapEnvNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SoapEnvPrefix = "soapENV";
        /// <summary>
        /// This is bound to the same URI as SoapEnvNamespace, so the soap: and soapENV: prefixes
        /// select the same elements.
        /// </summary>
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SoapPrefix = "soap";
        private const string LinkageServiceNamespace = "http://www.talvitec.co.jp/2007/12/aip/library/linkageService";
        private const string LinkageServicePrefix = "ls";

        /// <summary>
        /// Builds a new namespace manager over the document's name table on every call and binds
        /// the jt, soapENV, soap and ls prefixes to it, so callers can pass paths such as
        /// //jt:ProcessRequest/... directly. Returns the first matching node, or null when nothing
        /// matches; callers that dereference the result therefore rely on the template containing
        /// that path.
        /// </summary>
        internal static XmlNode GetNode(XmlDocument document, string xPath)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace(JobTemplatePrefix, JobTemplateNamespace);
            nsmgr.AddNamespace(SoapEnvPrefix, SoapEnvNamespace);
            nsmgr.AddNamespace(SoapPrefix, SoapNamespace);
            nsmgr.AddNamespace(LinkageServicePrefix, LinkageServiceNamespace);
            return document.SelectSingleNode(xPath, nsmgr);
        }
    }
}
