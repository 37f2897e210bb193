/*
 * Gathers string constants named for device information, user text, error messages and scan or
 * print settings such as color mode, duplex, resolution, magnification and compression. Each value
 * is the constant's name in mixed case with "Key" appended, so every constant in the class is
 * distinct.
 */
namespace WelsaRix.AP4
{
    public static class SessionKeys
    {
        public const string DEVICE_INFO = "DeviceInfoKey";
        public const string USER_STRING = "UserStringKey";
        public const string ERROR_MESSAGE = "ErrorMessageKey";
        public const string COLOR_MODE = "ColorModeKey";
        public const string DUPLEX = "DuplexKey";
        public const string IMAGE_MODE = "ImageModeKey";
        public const string DARKNESS = "DarknessKey";
        public const string FILE_FORMAT = "FileFormatKey";
        public const string RESOLUTION = "ResolutionKey";
        public const string INPUT_MEDIUM_SIZE = "InputMediumSizeKey";
        public const string OUTPUT_MEDIUM_SIZE = "OutputMediumSizeKey";
        public const string MAGNIFICATION = "MagnificationKey";
        public const string HEAD_POSITION = "HeadPositionKey";
        public const string ENABLE_NEXT_ORIGINAL = "EnableNextOriginalKey";
        public const string COMPRESSION_LOSSY_LEVEL = "CompressionLossyLevelKey";
        public const string COMPRESSION_MULTILEVEL = "CompressionMultilevelKey";
        public const string COMPRESSION_BILEVEL = "CompressionBilevelKey";
        public const string THUMBNAIL_ENABLE = "ThumbnailEnableKey";
        /// <summary>
        /// Kept apart from ERROR_MESSAGE: the two values differ, so a lookup by one never finds an
        /// entry made under the other.
        /// </summary>
        public const string VALIDATE_ERROR_MESSAGE = "ValidateErrorMessageKey";
    }
}
