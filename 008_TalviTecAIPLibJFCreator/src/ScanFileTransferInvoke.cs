/*
 * Builds a job flow that scans a document, transfers the file over FTP and calls a web service,
 * then saves the resulting XML to a stream. The constructor checks the device's SJFI version and
 * creates one writer per section (header, scanner, OCR, file transfer, invoke, message), all fed
 * from the same required parameters. Public properties pass settings straight through to those
 * writers and reject nulls. WriteTo validates, loads the template matching the device version,
 * lets each writer edit it in turn and saves it.
 */
using System;
using System.IO;
using System.Xml;

namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// スキャンファイル転送と Web Service 呼び出しを行うジョブフローを作成します。
  /// </summary>
  public class ScanFileTransferInvoke
  {
    /// <summary>
    /// Web method name handed to the Invoke writer. Callers cannot change it through this class.
    /// </summary>
    private const string WEB_METHOD_NAME = "LinkFileTransfer";

    private readonly TalviTec.AIP.Lib.DevCapDB.DeviceInfo deviceInfo;
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI sjfi;

    private readonly FileTransferInvokeRequiredParameter requiredParameter;

    public FileTransferInvokeRequiredParameter RequiredParameter {
      get {
        return requiredParameter;
      }
    }

    // Header
    private readonly Header header;
    /// <summary>
    /// The header properties forward to the Header writer. A null is rejected here, at assignment,
    /// rather than later when the document is written.
    /// </summary>
    public String JobFlowName {
      get {
        return this.header.JobFlowName;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("JobFlowName");
        }
        this.header.JobFlowName = value;
      }
    }
    public String ApplicationName {
      get {
        return this.header.ApplicationName;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("ApplicationName");
        }
        this.header.ApplicationName = value;
      }
    }

    // Scanner
    private readonly Scanner scanner;

    public ScanParameter ScanParameter {
      get {
        return this.scanner.ScanParameter;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("ScanParameter");
        }
        this.scanner.ScanParameter = value;
      }
    }

    // File Transfer
    private readonly FileTransfer fileTransfer;

    public Linearize Linearize {
      get {
        return this.fileTransfer.Linearize;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("Linearize");
        }
        this.fileTransfer.Linearize = value;
      }
    }

    public String FileTransferOperatorName {
      get {
        return this.fileTransfer.OperatorName;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("FileTransferOperatorName");
        }
        this.fileTransfer.OperatorName = value;
      }
    }

    /// <summary>
    /// Write-only: the password is passed to the file transfer writer but cannot be read back
    /// through this class.
    /// </summary>
    public String FileTransferPassword {
      set {
        if (value == null) {
          throw new ArgumentNullException("FileTransferPassword");
        }
        this.fileTransfer.Password = value;
      }
    }

    // OCR
    private readonly OCR ocr;

    public OCRLanguage OCRLanguage {
      get {
        return this.ocr.Language;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("OCRLanguage");
        }
        this.ocr.Language = value;
      }
    }

    public OCRCompression OCRCompression {
      get {
        return this.ocr.Compression;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("OCRCompression");
        }
        this.ocr.Compression = value;
      }
    }

    // Invoke
    private readonly Invoke invoke;

    public String UserString {
      get {
        return this.invoke.UserString;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("UserString");
        }
        this.invoke.UserString = value;
      }
    }

    public Authenticate Authenticate {
      get {
        return this.invoke.Authenticate;
      }
      // Unlike the other setters, this one accepts null and passes it to the invoke writer
      // unchanged.
      set {
        this.invoke.Authenticate = value;
      }
    }

    public String InvokeOperatorName {
      get {
        return this.invoke.OperatorName;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("InvokeOperatorName");
        }
        this.invoke.OperatorName = value;
      }
    }

    /// <summary>
    /// Write-only, like FileTransferPassword, and forwarded to the invoke writer.
    /// </summary>
    public String InvokePassword {
      set {
        if (value == null) {
          throw new ArgumentNullException("InvokePassword");
        }
        this.invoke.Password = value;
      }
    }

    // Message
    private readonly Message message;

    /// <summary>
    /// Subject and Comment matter only when mail sending was enabled in the required parameters.
    /// Their lengths are checked during WriteTo, not here.
    /// </summary>
    public String Subject {
      get {
        return this.message.Subject;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("Subject");
        }
        this.message.Subject = value;
      }
    }

    public String Comment {
      get {
        return this.message.Comment;
      }
      set {
        if (value == null) {
          throw new ArgumentNullException("Comment");
        }
        this.message.Comment = value;
      }
    }

    // Available SJFI

    /// <summary>
    /// SJFI-3.0.2
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_302 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.2");
    /// <summary>
    /// SJFI-3.0.3
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_303 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.3");
    /// <summary>
    /// SJFI-3.0.4
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_304 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.4");
    /// <summary>
    /// SJFI-3.0.6
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_306 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.6");
    /// <summary>
    /// SJFI-3.0.7
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_307 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.7");
    /// <summary>
    /// SJFI-3.0.9
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_309 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.9");
    /// <summary>
    /// SJFI-3.0.11
    /// </summary>
    private readonly TalviTec.AIP.Lib.DevCapDB.SJFI SJFI_3_0_11 =
      new TalviTec.AIP.Lib.DevCapDB.SJFI("3.0.11");

    public ScanFileTransferInvoke(
      TalviTec.AIP.Lib.DevCapDB.DeviceInfo deviceInfo,
      FileTransferInvokeRequiredParameter requiredParameter
    ) {
      if (deviceInfo == null) {
        throw new ArgumentNullException("deviceInfo");
      }
      if (requiredParameter == null) {
        throw new ArgumentNullException("requiredParameter");
      }

      this.deviceInfo = deviceInfo;
      // The device's version string is parsed into an SJFI so it can be compared with the version
      // constants. Devices older than 3.0.2 are refused before any writer is built.
      this.sjfi = new TalviTec.AIP.Lib.DevCapDB.SJFI(this.deviceInfo.SJFI);
      if (this.sjfi < SJFI_302) {
        throw new UnsupportedSJFIException(
          Properties.Resources.UnsupportedSJFI
        );
      }

      this.requiredParameter = requiredParameter;
      // Every writer takes its values from the same requiredParameter. The file format in
      // particular is shared by the transfer, scanner, OCR and invoke sections, so they all agree
      // on it.
      this.header = new Header(requiredParameter.CreatorID, deviceInfo);
      this.fileTransfer = new FileTransfer(
        this.sjfi,
        requiredParameter.FileFormat,
        requiredParameter.FtpUrl
        );
      this.scanner = new Scanner(deviceInfo, requiredParameter.FileFormat);
      this.ocr = new OCR(requiredParameter.FileFormat);
      this.invoke = new Invoke(
        this.sjfi,
        requiredParameter.FileFormat,
        requiredParameter.ServiceID,
        requiredParameter.WebServiceUrl,
        requiredParameter.FtpUrl,
        requiredParameter.FtpPhysicalPath,
        WEB_METHOD_NAME
      );
      // The mail address and the send flag are fixed here; only Subject and Comment can change
      // afterwards.
      this.message = new Message(
        requiredParameter.MailAddress,
        requiredParameter.EnableSendMessage
      );
    }

    /// <summary>
    /// ジョブフローを作成し、ストリームへ書き出します。
    /// </summary>
    /// <param name="stream">書き出し先のストリーム</param>
    public void WriteTo(Stream stream) {
      if (stream == null) {
        throw new ArgumentNullException("stream");
      }

      // Validation of the format, scan settings and device runs before the template is loaded.
      // Save is the last step, so an exception at any earlier step leaves the stream unwritten.
      new JobFlowValidator(
        this.requiredParameter.FileFormat,
        this.scanner.ScanParameter,
        this.deviceInfo
      ).validate();

      XmlDocument document = this.loadTemplate();
      this.header.Write(document);
      this.scanner.Write(document);
      // OCR settings are written only for SJFI 3.0.7 or later. For example, a device reporting
      // 3.0.5 gets the 3.0.4–3.0.6 template and no OCR changes.
      if (this.sjfi >= SJFI_307) {
        this.ocr.Write(document);
      }
      this.fileTransfer.Write(document);
      this.invoke.Write(document);
      // The message writer runs last. When sending is off, it removes the Message node and the
      // result-string Assign and Workspace nodes.
      this.message.Write(document);
      document.Save(stream);
    }

    private XmlDocument loadTemplate() {
      XmlDocument document = new XmlDocument();
      // A new document is parsed on each call, so every WriteTo starts from an unmodified template
      // even if it is called more than once.
      document.LoadXml(this.getTemplateString());
      return document;
    }

    private string getTemplateString() {
      // Checks go from newest to oldest, so the first match wins.
      if (this.sjfi >= SJFI_3_0_11) {
        // For example, a device at 3.0.3 reaches the 3.0.2–3.0.3 template and one at 3.0.5 the
        // 3.0.4–3.0.6 template.
        return Properties.Resources.ScanFileTransferInvoke3_0_11;
      }
      if (this.sjfi >= SJFI_307) {
        return Properties.Resources.ScanFileTransferInvoke3_0_7_3_0_9;
      }
      if (this.sjfi >= SJFI_304) {
        return Properties.Resources.ScanFileTransferInvoke3_0_4_3_0_6;
      }
      if (this.sjfi >= SJFI_302) {
        return Properties.Resources.ScanFileTransferInvoke3_0_2_3_0_3;
      }
      throw new UnsupportedSJFIException(
        Properties.Resources.UnsupportedSJFI
      );
    }
  }
}
