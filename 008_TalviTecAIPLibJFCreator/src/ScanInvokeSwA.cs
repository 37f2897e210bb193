/*
 * Builds a scan job-flow document whose output is passed to a web service through the LinkSwA
 * method, and writes it to a stream. The constructor reads the device's SJFI level, rejects levels
 * below 3.0.2, and creates one writer per document section from the required parameters. The
 * public properties forward to those writers, and most reject null. WriteTo validates the scan
 * settings, loads the template for the level, lets the writers fill it in a fixed order and saves
 * it.
 */
using System;
using System.IO;
using System.Xml;
using TalviTec.AIP.Lib.DevCapDB;
using TalviTec.AIP.Lib.JFCreator.Properties;

namespace TalviTec.AIP.Lib.JFCreator
{
	public class ScanInvokeSwA
	{
		/// <summary>
		/// Passed to Invoke as the web method name, so Invoke's LinkSwA authentication rule applies
		/// to every document built here.
		/// </summary>
		private const string WEB_METHOD_NAME = "LinkSwA";
		private readonly DeviceInfo deviceInfo;
		private readonly SJFI sjfi;
		private readonly InvokeSwARequiredParameter requiredParameter;

		public InvokeSwARequiredParameter RequiredParameter
		{
			get { return requiredParameter; }
		}

		/// <summary>
		/// Like the setters below, this throws ArgumentNullException named after the property
		/// instead of storing null in a section writer.
		/// </summary>
		public string JobFlowName
		{
			get { return header.JobFlowName; }
			set
			{
				if (value == null) throw new ArgumentNullException("JobFlowName");
				header.JobFlowName = value;
			}
		}

		public string ApplicationName
		{
			get { return header.ApplicationName; }
			set
			{
				if (value == null) throw new ArgumentNullException("ApplicationName");
				header.ApplicationName = value;
			}
		}

		public ScanParameter ScanParameter
		{
			get { return scanner.ScanParameter; }
			set
			{
				if (value == null) throw new ArgumentNullException("ScanParameter");
				scanner.ScanParameter = value;
			}
		}

		public Linearize Linearize
		{
			get { return attachment.Linearize; }
			set
			{
				if (value == null) throw new ArgumentNullException("Linearize");
				attachment.Linearize = value;
			}
		}

		public OCRLanguage OCRLanguage
		{
			get { return ocr.Language; }
			set
			{
				if (value == null) throw new ArgumentNullException("OCRLanguage");
				ocr.Language = value;
			}
		}

		public OCRCompression OCRCompression
		{
			get { return ocr.Compression; }
			set
			{
				if (value == null) throw new ArgumentNullException("OCRCompression");
				ocr.Compression = value;
			}
		}

		public string UserString
		{
			get { return invoke.UserString; }
			set
			{
				if (value == null) throw new ArgumentNullException("UserString");
				invoke.UserString = value;
			}
		}

		public Authenticate Authenticate
		{
			get { return invoke.Authenticate; }
			// No null check here; the value is judged only when WriteTo reaches Invoke's
			// authentication validation.
			set { invoke.Authenticate = value; }
		}

		public string InvokeOperatorName
		{
			get { return invoke.OperatorName; }
			set
			{
				if (value == null) throw new ArgumentNullException("InvokeOperatorName");
				invoke.OperatorName = value;
			}
		}

		public string InvokePassword
		{
			set
			{
				if (value == null) throw new ArgumentNullException("InvokePassword");
				invoke.Password = value;
			}
		}

		public string Subject
		{
			get { return message.Subject; }
			set
			{
				if (value == null) throw new ArgumentNullException("Subject");
				message.Subject = value;
			}
		}

		public string Comment
		{
			get { return message.Comment; }
			set
			{
				if (value == null) throw new ArgumentNullException("Comment");
				message.Comment = value;
			}
		}

		private readonly Header header;
		private readonly Scanner scanner;
		private readonly OCR ocr;
		private readonly Attachment attachment;
		private readonly Invoke invoke;
		private readonly Message message;
		/// <summary>
		/// Level bounds compared in the constructor, in WriteTo and in getTemplateString.
		/// </summary>
		private readonly SJFI SJFI_302 = new SJFI("3.0.2");
		private readonly SJFI SJFI_303 = new SJFI("3.0.3");
		private readonly SJFI SJFI_304 = new SJFI("3.0.4");
		private readonly SJFI SJFI_306 = new SJFI("3.0.6");
		private readonly SJFI SJFI_307 = new SJFI("3.0.7");
		private readonly SJFI SJFI_309 = new SJFI("3.0.9");
		private readonly SJFI SJFI_3_0_11 = new SJFI("3.0.11");

		public ScanInvokeSwA(DeviceInfo deviceInfo, InvokeSwARequiredParameter requiredParameter)
		{
			if (deviceInfo == null) throw new ArgumentNullException("deviceInfo");
			if (requiredParameter == null) throw new ArgumentNullException("requiredParameter");

			this.deviceInfo = deviceInfo;
			// The device reports its level as a string; it is wrapped in an SJFI once and reused
			// for every version decision.
			this.sjfi = new SJFI(this.deviceInfo.SJFI);
			// Rejected at construction, so no object exists for a level without a template;
			// getTemplateString repeats the check.
			if (sjfi < SJFI_302)
			{
				throw new UnsupportedSJFIException(Resources.UnsupportedSJFI);
			}
			this.requiredParameter = requiredParameter;

			header = new Header(requiredParameter.CreatorID, deviceInfo);
			scanner = new Scanner(deviceInfo, requiredParameter.FileFormat);
			ocr = new OCR(requiredParameter.FileFormat);
			// The FTP URL and path are empty, so those parameter nodes receive base64 of an empty
			// string, which is also empty.
			invoke = new Invoke(
				sjfi,
				requiredParameter.FileFormat,
				requiredParameter.ServiceID,
				requiredParameter.WebServiceUrl,
				"",
				"",
				WEB_METHOD_NAME);
			attachment = new Attachment(sjfi, requiredParameter.FileFormat);
			message = new Message(requiredParameter.MailAddress, requiredParameter.EnableSendMessage);
		}

		public void WriteTo(Stream stream)
		{
			if (stream == null) throw new ArgumentNullException("stream");

			// Validation runs before the template is loaded, so invalid scan settings throw before
			// any work on the document.
			new JobFlowValidator(
				requiredParameter.FileFormat,
				scanner.ScanParameter,
				deviceInfo).validate();
			XmlDocument document = loadTemplate();

			header.Write(document);
			scanner.Write(document);
			// Below 3.0.7 the OCR language and compression are not written.
			if (sjfi >= SJFI_307)
			{
				ocr.Write(document);
			}
			// May throw InvalidParameterException for bad authentication settings.
			invoke.Write(document);
			attachment.Write(document);
			message.Write(document);

			// Saving is the last step, so an exception from any writer leaves the stream
			// unwritten.
			document.Save(stream);
		}

		private XmlDocument loadTemplate()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(getTemplateString());
			return document;
		}

		private string getTemplateString()
		{
			// Checked from the newest level down, so each level gets the first template whose
			// lower bound it meets.
			if (sjfi >= SJFI_3_0_11)
			{
				// For example, level 3.0.9 fails the 3.0.11 test, meets 3.0.7 and gets the 3.0.7
				// to 3.0.9 template.
				return Resources.ScanInvokeSwA3_0_11;
			}
			else if (sjfi >= SJFI_307)
			{
				return Resources.ScanInvokeSwA3_0_7_3_0_9;
			}
			else if (sjfi >= SJFI_304)
			{
				return Resources.ScanInvokeSwA3_0_4_3_0_6;
			}
			else if (sjfi >= SJFI_302)
			{
				return Resources.ScanInvokeSwA3_0_2_3_0_3;
			}
			else
			{
				throw new UnsupportedSJFIException(Resources.UnsupportedSJFI);
			}
		}
	}
}
