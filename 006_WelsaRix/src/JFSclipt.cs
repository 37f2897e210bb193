/*
 * Fills the device's scan job template with the settings in the public fields and returns the
 * result as an XML string. Callers set the fields and then call CreateJobTemplate, which reads the
 * template from disk, overwrites single elements found by XPath through set, and wraps any
 * failure, such as a missing file or element, in an ApplicationException naming the template path.
 */
using System;
using System.IO;
using System.Xml;

/// <summary>
/// Builds the job flow that the device runs for a fax scan: scan with the chosen settings, then
/// call ScanUploadService.StoreDocument(DocumentName) at IndexDocServiceURL with the scan as a
/// SOAP attachment. The template is ScanUploadTemplate.xml in the JFS folder.
/// </summary>
public class JFSclipt
{
    private const string TemplateFileName = "ScanUploadTemplate.xml";
    private readonly string templatePath;

    public string Documentname = string.Empty;
    public string Foldername = string.Empty;
    public string ColorMode = string.Empty;
    public string ImageMode = string.Empty;
    public string Duplex = string.Empty;
    public string IndexDocServiceURL = string.Empty;
    public string OperatorName = string.Empty;
    public string Password = string.Empty;
    /// <summary>"UnAuth" sends no credentials; anything else sends OperatorName and Password.</summary>
    public string AuthInfo = "UnAuth";

    public JFSclipt(string jfsFolderPath)
    {
        templatePath = Path.Combine(jfsFolderPath, TemplateFileName);
    }

    public string CreateJobTemplate()
    {
        try
        {
            XmlDocument document = new XmlDocument();
            // The template is read again on each call, so a change to the file applies to the next
            // flow that is built.
            document.Load(templatePath);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            // These prefixes must map to the namespaces the template uses. Every XPath below uses
            // them, so on a mismatch nothing is found and set fails.
            ns.AddNamespace("jt", "http://www.talvitec.co.jp/2003/12/ssm/jobTemplate");
            ns.AddNamespace("ss", "http://WelsaRix/AP4/StorageService");

            set(document, ns, "//jt:JobTemplate/jt:ModificationDateTime", DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ssK"));
            set(document, ns, "//jt:Scanner/jt:ColorMode", ColorMode);
            set(document, ns, "//jt:Scanner/jt:ImageMode", ImageMode == "Mixture of Text and Photo" ? "Mixed" : ImageMode);
            set(document, ns, "//jt:Scanner/jt:Duplex", Duplex);
            set(document, ns, "//jt:Invoke/jt:Profile/jt:Target", IndexDocServiceURL);
            set(document, ns, "//jt:Invoke/jt:Profile/jt:Schema/jt:Location", IndexDocServiceURL + "?WSDL");
            // When no credentials are sent, the AuthInfo elements keep whatever the template
            // already holds.
            if (AuthInfo != "UnAuth")
            {
                set(document, ns, "//jt:Invoke/jt:Request/jt:AuthInfo/jt:Method", "Rfc2617");
                set(document, ns, "//jt:Invoke/jt:Request/jt:AuthInfo/jt:OperatorName", OperatorName);
                set(document, ns, "//jt:Invoke/jt:Request/jt:AuthInfo/jt:Password", Password);
            }
            set(document, ns, "//jt:Prototype/jt:Message//ss:StoreDocument/ss:DocumentName", Documentname);
            return document.OuterXml;
        }
        catch (Exception e)
        {
            throw new ApplicationException("The job flow could not be created from " + templatePath + ".", e);
        }
    }

    private static void set(XmlDocument document, XmlNamespaceManager ns, string xpath, string value)
    {
        // SelectSingleNode gives the first match or null. A null throws a NullReferenceException
        // here, which CreateJobTemplate turns into its ApplicationException. InnerText replaces
        // the element's content with the value as escaped text.
        document.SelectSingleNode(xpath, ns).InnerText = value;
    }
}
