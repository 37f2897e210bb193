/*
 * A closed set of error identifiers. FileTransfer and JobFlowValidator pass them to
 * InvalidParameterException when a setting fails validation. Each instance holds a string equal to
 * its field name and exposes it through Value, so the string form of a code is predictable.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    public class ErrorCode
    {
        private readonly string value;

        public string Value
        {
            get { return value; }
        }

        /// <summary>
        /// Private, so the only instances are the static fields below, and codes can be compared by
        /// reference.
        /// </summary>
        private ErrorCode(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// Every name here except ScannerCompressionNotSupported, ThumbnailsNotAvailable and
        /// InvalidInputMediumSize also appears as a string property of Resources, for example
        /// InvalidOperatorNameLength.
        /// </summary>
        public static readonly ErrorCode InvalidApplicationNameLength = new ErrorCode("InvalidApplicationNameLength");
        public static readonly ErrorCode InvalidAuthenticate = new ErrorCode("InvalidAuthenticate");
        public static readonly ErrorCode InvalidHighCompressionResolution = new ErrorCode("InvalidHighCompressionResolution");
        public static readonly ErrorCode InvalidJobFlowNameLength = new ErrorCode("InvalidJobFlowNameLength");
        public static readonly ErrorCode InvalidJobFlowName = new ErrorCode("InvalidJobFlowName");
        public static readonly ErrorCode InvalidOCRImageMode = new ErrorCode("InvalidOCRImageMode");
        public static readonly ErrorCode InvalidOCRResolution = new ErrorCode("InvalidOCRResolution");
        public static readonly ErrorCode InvalidOperatorNameLength = new ErrorCode("InvalidOperatorNameLength");
        public static readonly ErrorCode InvalidOutPutDocumentSize = new ErrorCode("InvalidOutPutDocumentSize");
        public static readonly ErrorCode InvalidPasswordLength = new ErrorCode("InvalidPasswordLength");
        public static readonly ErrorCode InvalidScannerColorMode = new ErrorCode("InvalidScannerColorMode");
        public static readonly ErrorCode UnsupportFileFormat = new ErrorCode("UnsupportFileFormat");
        public static readonly ErrorCode InvalidCommentLength = new ErrorCode("InvalidCommentLength");
        public static readonly ErrorCode InvalidSubjectLength = new ErrorCode("InvalidSubjectLength");
        public static readonly ErrorCode InvalidHighCompressionOrOCRMagnification = new ErrorCode("InvalidHighCompressionOrOCRMagnification");
        public static readonly ErrorCode InvalidHighCompressionColorMode = new ErrorCode("InvalidHighCompressionColorMode");
        public static readonly ErrorCode ScannerCompressionNotSupported = new ErrorCode("ScannerCompressionNotSupported");
        public static readonly ErrorCode ThumbnailsNotAvailable = new ErrorCode("ThumbnailsNotAvailable");
        public static readonly ErrorCode InvalidInputMediumSize = new ErrorCode("InvalidInputMediumSize");
    }
}
