/*
 * Holds, without later change, the values every scan-file-transfer job flow needs: format, owner
 * ID, FTP target, web service target, service ID and the optional mail notification. The
 * constructor rejects nulls up front, so consumers such as ScanFileTransferInvoke can read the
 * properties without checking them again.
 */
using System;

namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// スキャンファイル転送ジョブフローの作成に必要なパラメータ
  /// </summary>
  public class FileTransferInvokeRequiredParameter {
    private readonly FileFormat fileFormat;

    public FileFormat FileFormat {
      get { return fileFormat;}
    }

    /// <summary>
    /// The single constructor assigns every field, so initial values such as "0" here are always
    /// replaced by the arguments.
    /// </summary>
    private readonly string creatorID = "0";

    public string CreatorID {
      get { return creatorID;}
    }

    private readonly string ftpUrl = "";

    public string FtpUrl {
      get { return ftpUrl;}
    }

    private readonly string ftpPhysicalPath = "";

    public string FtpPhysicalPath {
      get { return ftpPhysicalPath;}
    }

    private readonly string webServiceUrl = "";

    public string WebServiceUrl {
      get { return webServiceUrl;}
    }

    private readonly string serviceID = "0";

    public string ServiceID {
      get { return serviceID;}
    }

    private readonly Boolean enableSendMessage;

    public Boolean EnableSendMessage {
      get { return enableSendMessage; }
    }

    private readonly string mailAddress = "";
    public String MailAddress {
      get { return mailAddress; }
    }

    /// <summary>
    /// File Transfer ジョブフローの作成に必要な情報だけを持つ。
    /// </summary>
    /// <param name="fileFormat">原稿の転送形式</param>
    /// <param name="creatorID">ジョブフローにより作成された原稿伝送データの持ち主となるユーザID</param>
    /// <param name="ftpUrl">原稿転送先を指し示すFtpURL</param>
    /// <param name="ftpPhysicalPath">ftpURLのスキーム以降の物理パス</param>
    /// <param name="webServiceUrl">対象となるWebServiceの名前空間のURIを持つUrl</param>
    /// <param name="serviceID">対象となるサービスのID</param>
    /// <param name="enableSendMessage">メッセージ送信の有無(小さいファイル用、通常はFalse)</param>
    /// <param name="mailAddress">メッセージ送信先のメールアドレス</param>
    public FileTransferInvokeRequiredParameter(
      FileFormat fileFormat, string creatorID, string ftpUrl, string ftpPhysicalPath, string webServiceUrl, string serviceID, Boolean enableSendMessage, string mailAddress) {
        // Only null is rejected, so empty strings pass these checks. The first null argument found
        // decides which parameter name the exception reports.
        if(fileFormat == null) {
        throw new ArgumentNullException("fileFormat");
      }

      if(creatorID == null) {
        throw new ArgumentNullException("creatorID");
      }

      if(ftpUrl == null) {
        throw new ArgumentNullException("ftpUrl");
      }

      if(ftpPhysicalPath == null) {
        throw new ArgumentNullException("ftpPhysicalPath");
      }

      if(webServiceUrl == null) {
        throw new ArgumentNullException("webServiceUrl");
      }

      if(serviceID == null) {
        throw new ArgumentNullException("serviceID");
      }

      // A mail address is required only when messages are sent. With enableSendMessage false, a
      // null address is accepted and stored as is.
      if(enableSendMessage && mailAddress == null) {
        throw new ArgumentNullException("mailAddress");
      }

      this.fileFormat = fileFormat;
      this.creatorID = creatorID;
      this.ftpUrl = ftpUrl;
      this.ftpPhysicalPath = ftpPhysicalPath;
      this.webServiceUrl = webServiceUrl;
      this.serviceID = serviceID;
      this.enableSendMessage = enableSendMessage;
      this.mailAddress = mailAddress;
    }
  }
}
