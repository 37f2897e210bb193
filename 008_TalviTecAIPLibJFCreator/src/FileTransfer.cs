/*
 * Fills the Distribute part of a job flow document for FTP delivery. Write runs in a fixed order.
 * It checks the operator name and password lengths first, so an invalid value throws before the
 * document is touched. The Serialization bound to the Distribute XPath then writes its part.
 * Finally the FTP URL, operator name and password go into the Repository and AuthInfo elements
 * under Destinations/FileTransfer. Set the operator name, password and Linearize setting before
 * calling Write.
 */
using System.Xml;
using TalviTec.AIP.Lib.DevCapDB;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// FileTransferエレメント配下を構成する。
    /// </summary>
    internal class FileTransfer
    {
        private const string FILE_TRANSFER_XPATH = "//jt:ProcessRequest/jt:DocumentProcess/jt:Distribute";
        /// <summary>
        /// The limits are inclusive: a 16-character name or password passes, and 17 characters
        /// throw.
        /// </summary>
        private const int MAX_OPERATOR_NAME_LENGTH = 16;
        private const int MAX_PASSWORD_LENGTH = 16;

        private readonly Serialization serialization;
        private readonly SJFI sjfi;
        private readonly FileFormat fileFormat;
        private readonly string ftpUrl;
        /// <summary>
        /// The default operator name has 9 characters and the default password is empty, so both
        /// pass validation unless they are changed.
        /// </summary>
        private string operatorName = "Anonymous";
        private string password = "";
        private readonly SJFI SJFI_308 = new SJFI("3.0.8");

        internal SJFI Sjfi
        {
            get { return sjfi; }
        }
        internal FileFormat FileFormat
        {
            get { return fileFormat; }
        }
        internal string FtpUrl
        {
            get { return ftpUrl; }
        }
        internal Linearize Linearize
        {
            get { return serialization.Linearize; }
            set { serialization.Linearize = value; }
        }
        internal string OperatorName
        {
            get { return operatorName; }
            set { operatorName = value; }
        }
        /// <summary>
        /// Write-only: the password can be set but cannot be read back from this object.
        /// </summary>
        internal string Password
        {
            set { password = value; }
        }


        internal FileTransfer(SJFI sjfi, FileFormat fileFormat, string ftpUrl)
        {
            this.sjfi = sjfi;
            this.fileFormat = fileFormat;
            this.ftpUrl = ftpUrl;
            this.serialization = new Serialization(sjfi, FILE_TRANSFER_XPATH, fileFormat);
        }

        /// <summary>
        /// XmlNodeにFileTransferのイメージをセットする。
        /// </summary>
        internal void Write(XmlDocument document)
        {
            validate();
            this.serialization.WriteSerialization(document);
            WriteFTPUrl(document);
            WriteAuthInfo(document);
        }

        /// <summary>
        /// XmlNodeにFTPのURLをセットする。
        /// </summary>
        /// <param name="document">入力・出力のXmlDocument</param>
        internal void WriteFTPUrl(XmlDocument document)
        {
            // SelectSingleNode returns null when the template lacks this element, and the
            // assignment below then throws NullReferenceException, so the template must contain
            // the Repository element.
            XmlNode fileTransferRepository = JFScliptOperator.GetNode(document, "//jt:ProcessRequest/jt:DocumentProcess/jt:Distribute/jt:Destinations/jt:FileTransfer/jt:Repository");
            fileTransferRepository.InnerText = ftpUrl;
        }

        /// <summary>
        /// XmlNodeに認証情報をセットする。
        /// </summary>
        /// <param name="document">入力・出力のXmlDocument</param>
        internal void WriteAuthInfo(XmlDocument document)
        {
            // These locals shadow the fields of the same names, which is why the values written
            // are read through this.
            XmlNode operatorName = JFScliptOperator.GetNode(document, "//jt:ProcessRequest/jt:DocumentProcess/jt:Distribute/jt:Destinations/jt:FileTransfer/jt:AuthInfo/jt:OperatorName");
            operatorName.InnerText = this.operatorName;
            XmlNode password = JFScliptOperator.GetNode(document, "//jt:ProcessRequest/jt:DocumentProcess/jt:Distribute/jt:Destinations/jt:FileTransfer/jt:AuthInfo/jt:Password");
            password.InnerText = this.password;
        }

        /// <summary>
        /// FileTransferに指定できるパラメーターのバリデートを行う。
        /// </summary>
        internal void validate()
        {
            // The name is checked first, so when both values are too long the error reported is
            // InvalidOperatorNameLength.
            if (!ValidateOperatorName())
            {
                throw new InvalidParameterException(ErrorCode.InvalidOperatorNameLength);
            }
            if (!ValidatePassword())
            {
                throw new InvalidParameterException(ErrorCode.InvalidPasswordLength);
            }
        }

        /// <summary>
        /// オペレーター名のバリデート
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        internal bool ValidateOperatorName()
        {
            // A null name set through OperatorName throws NullReferenceException here rather than
            // InvalidParameterException; the same holds for a null password in ValidatePassword.
            return operatorName.Length <= MAX_OPERATOR_NAME_LENGTH;
        }

        /// <summary>
        /// パスワードのバリデート
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        internal bool ValidatePassword()
        {
            return password.Length <= MAX_PASSWORD_LENGTH;
        }
    }
}
