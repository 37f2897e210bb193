/*
 * Fills the invoke part of a loaded job-flow XML document. Write runs WriteServiceID, WriteTarget,
 * WriteLocation, WriteAuthInfo and WriteParam in that order, and each finds its node by an XPath
 * under INVOKE_XPATH and overwrites it. Service, URLs, file format and web method are fixed at
 * construction. User string, authentication, operator name and password are settable and must be
 * set before Write. WriteAuthInfo validates them first and throws InvalidParameterException, by
 * which time the service ID, target and location are already in the document. The SJFI level
 * decides where the service ID goes and whether RFC 2617 is allowed.
 */
using System;
using System.Text;
using System.Xml;
using TalviTec.AIP.Lib.DevCapDB;
using TalviTec.AIP.Lib.JFCreator.Properties;

namespace TalviTec.AIP.Lib.JFCreator
{
	internal class Invoke
	{
		/// <summary>
		/// Every XPath in this class is built by appending a path to this invoke element.
		/// </summary>
		private const string INVOKE_XPATH = "//jt:ProcessRequest/jt:DocumentProcess/jt:Invoke";
		private const string ATTACHMENT_WEB_METHOD = "LinkSwA";
		private const string SERVICE_ID_PREFIX = "Service ID: ";
		private const string ASMX_NAME = "LinkageService.asmx";
		private const string WSDL_NAME = "LinkageService.asmx?WSDL";
		private const string URL_SEPARATOR = "/";
		/// <summary>
		/// Length limits are inclusive and counted in string Length units: a 16-character name
		/// passes and a 17-character name fails.
		/// </summary>
		private const int MAX_OPERATOR_NAME_LENGTH = 16;
		private const int MAX_PASSWORD_LENGTH = 16;
		private readonly SJFI sjfi;
		private readonly FileFormat fileFormat;
		private readonly string serviceID;
		private readonly string webServiceUrl;
		private readonly string ftpUrl;
		private readonly string ftpPhysicalPath;
		private readonly string webMethodName;

		internal SJFI Sjfi
		{
			get { return sjfi; }
		}

		internal string ServiceID
		{
			get { return serviceID; }
		}

		internal string WebServiceUrl
		{
			get { return webServiceUrl; }
		}

		public string FtpUrl
		{
			get { return ftpUrl; }
		}

		public string FtpPhysicalPath
		{
			get { return ftpPhysicalPath; }
		}

		internal string UserString
		{
			get { return userString; }
			set { userString = value; }
		}

		internal Authenticate Authenticate
		{
			get { return authenticate; }
			set { authenticate = value; }
		}

		internal string OperatorName
		{
			get { return operatorName; }
			set { operatorName = value; }
		}

		internal string Password
		{
			// Write-only; the value is read back only by WritePassword and ValidatePassword.
			set { password = value; }
		}

		/// <summary>
		/// The defaults pass every check: empty strings are within the length limits, and
		/// Unauthenticated leaves the AuthInfo nodes as the template has them.
		/// </summary>
		private string userString = "";
		private Authenticate authenticate = Authenticate.Unauthenticated;
		private string operatorName = "";
		private string password = "";
		private readonly SJFI SJFI_303 = new SJFI("3.0.3");
		private readonly SJFI SJFI_304 = new SJFI("3.0.4");

		internal Invoke(SJFI sjfi, FileFormat fileFormat, string serviceID, string webServiceUrl, string ftpUrl, string ftpPhysicalPath, string webMethodName)
		{
			this.sjfi = sjfi;
			this.fileFormat = fileFormat;
			this.serviceID = serviceID;
			this.webServiceUrl = webServiceUrl;
			this.ftpUrl = ftpUrl;
			this.ftpPhysicalPath = ftpPhysicalPath;
			this.webMethodName = webMethodName;
		}

		internal void Write(XmlDocument document)
		{
			WriteServiceID(document);
			WriteTarget(document);
			WriteLocation(document);
			WriteAuthInfo(document);
			WriteParam(document);
		}

		internal void WriteServiceID(XmlDocument document)
		{
			// Levels up to and including 3.0.3 carry the service ID in the Description text; later
			// levels use its jt:identifier attribute.
			if (this.sjfi <= SJFI_303)
			{
				writeServiceIDToDescription(document);
			}
			else
			{
				writeServiceIDToIdentifier(document);
			}
		}

		private void writeServiceIDToDescription(XmlDocument document)
		{
			string serviceIDXPath = INVOKE_XPATH + "/jt:Profile/jt:Description";
			XmlNode description = JFScliptOperator.GetNode(document, serviceIDXPath);
			// Prepends to the existing text, so ID "S1" and text "Scan" give "Service ID: S1
			// Scan"; each call prepends again, so call it once per document.
			description.InnerText = SERVICE_ID_PREFIX + serviceID + " " + description.InnerText;
		}

		private void writeServiceIDToIdentifier(XmlDocument document)
		{
			string serviceIDXPath = INVOKE_XPATH + "/jt:Profile/jt:Description[@jt:identifier]";
			// The XPath picks the Description that has the attribute, and GetNamedItem looks the
			// attribute up by its qualified name.
			XmlAttribute identifier = (XmlAttribute)JFScliptOperator.GetNode(document, serviceIDXPath).Attributes.GetNamedItem("jt:identifier");
			identifier.Value = serviceID;
		}

		internal void WriteTarget(XmlDocument document)
		{
			string targetXPath = INVOKE_XPATH + "/jt:Profile/jt:Target";
			XmlNode target = JFScliptOperator.GetNode(document, targetXPath);
			// combine avoids a doubled slash: URL "svc" and URL "svc/" both give
			// "svc/LinkageService.asmx".
			target.InnerText = combine(webServiceUrl, ASMX_NAME);
		}

		internal void WriteLocation(XmlDocument document)
		{
			string locationXPath = INVOKE_XPATH + "/jt:Profile/jt:Schema/jt:Location";
			XmlNode location = JFScliptOperator.GetNode(document, locationXPath);
			location.InnerText = combine(webServiceUrl, WSDL_NAME);
		}

		internal void WriteAuthInfo(XmlDocument document)
		{
			// Validation comes first, so an invalid combination throws before any AuthInfo node
			// changes.
			validate();
			string authenticateXPath = INVOKE_XPATH + "/jt:Request/jt:AuthInfo/jt:Method";
			XmlNode authenticateNode = JFScliptOperator.GetNode(document, authenticateXPath);
			// Only RFC 2617 writes the method, operator name and password; any other value writes
			// nothing here.
			if (authenticate == Authenticate.Rfc2617)
			{
				authenticateNode.InnerText = authenticate.JobFlowValue;
				WriteOperatorName(document);
				WritePassword(document);
			}
		}

		internal void WriteOperatorName(XmlDocument document)
		{
			string operatorNameXPath = INVOKE_XPATH + "/jt:Request/jt:AuthInfo/jt:OperatorName";
			XmlNode operatorNameNode = JFScliptOperator.GetNode(document, operatorNameXPath);
			operatorNameNode.InnerText = operatorName;
		}

		internal void WritePassword(XmlDocument document)
		{
			string passwordXPath = INVOKE_XPATH + "/jt:Request/jt:AuthInfo/jt:Password";
			XmlNode passwordNode = JFScliptOperator.GetNode(document, passwordXPath);
			passwordNode.InnerText = password;
		}

		internal void WriteParam(XmlDocument document)
		{
			WriteUserString(document);
			WriteFileFormat(document);
			WriteFtpUrl(document);
			WriteFtpPhysicalPath(document);
		}

		internal void WriteUserString(XmlDocument document)
		{
			// The web method name becomes an element name under the ls prefix, and // lets it sit
			// at any depth below Message.
			string userStringXPath = INVOKE_XPATH + "/jt:Request/jt:Prototype/jt:Message//ls:" + webMethodName + "/ls:param/ls:UserString";
			XmlNode userStringNode = JFScliptOperator.GetNode(document, userStringXPath);
			// Stored as base64 of the UTF-8 bytes: "A" becomes "QQ==", and an empty string stays
			// empty.
			userStringNode.InnerText = encode(userString);
		}

		internal void WriteFileFormat(XmlDocument document)
		{
			string fileFormatXPath = INVOKE_XPATH + "/jt:Request/jt:Prototype/jt:Message//ls:" + webMethodName + "/ls:param/ls:FileFormat";
			XmlNode fileFormatNode = JFScliptOperator.GetNode(document, fileFormatXPath);
			// Unlike the other parameters, the file format is written as its JobFlowValue without
			// base64.
			fileFormatNode.InnerText = fileFormat.JobFlowValue;
		}

		internal void WriteFtpUrl(XmlDocument document)
		{
			string ftpUrlXPath = INVOKE_XPATH + "/jt:Request/jt:Prototype/jt:Message//ls:" + webMethodName + "/ls:param/ls:FtpUrl";
			XmlNode ftpUrlNode = JFScliptOperator.GetNode(document, ftpUrlXPath);
			ftpUrlNode.InnerText = encode(ftpUrl);
		}

		internal void WriteFtpPhysicalPath(XmlDocument document)
		{
			string ftpPhysicalPathXPath = INVOKE_XPATH + "/jt:Request/jt:Prototype/jt:Message//ls:" + webMethodName + "/ls:param/ls:FtpPhysicalPath";
			XmlNode ftpPhysicalPathNode = JFScliptOperator.GetNode(document, ftpPhysicalPathXPath);
			ftpPhysicalPathNode.InnerText = encode(ftpPhysicalPath);
		}

		private void validate()
		{
			// Checks run in this order, and only the first failure is reported.
			if (!ValidateAuthenticate())
			{
				throw new InvalidParameterException(ErrorCode.InvalidAuthenticate);
			}
			if (!ValidateOperatorName())
			{
				throw new InvalidParameterException(ErrorCode.InvalidOperatorNameLength);
			}
			if (!ValidatePassword())
			{
				throw new InvalidParameterException(ErrorCode.InvalidPasswordLength);
			}
		}

		internal bool ValidateAuthenticate()
		{
			// Fails only when all three hold: the method is LinkSwA, the level is at most 3.0.4,
			// and RFC 2617 is chosen.
			return webMethodName != ATTACHMENT_WEB_METHOD || !(sjfi <= SJFI_304) || authenticate != Authenticate.Rfc2617;
		}

		internal bool ValidateOperatorName()
		{
			return operatorName.Length <= MAX_OPERATOR_NAME_LENGTH;
		}

		internal bool ValidatePassword()
		{
			return password.Length <= MAX_PASSWORD_LENGTH;
		}

		private string combine(string url, string fileName)
		{
			if (url.EndsWith(URL_SEPARATOR))
			{
				return url + fileName;
			}
			else
			{
				return url + URL_SEPARATOR + fileName;
			}
		}

		private string encode(string str)
		{
			byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(str);
			return Convert.ToBase64String(bytes);
		}
	}
}
