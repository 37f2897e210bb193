/*
 * Checks that the target device can carry out the chosen output format and scan settings. validate
 * runs six checks in a fixed order and throws InvalidParameterException with the code of the first
 * one that fails, so input that breaks several rules reports only the earliest failure. The format
 * check compares the device's SJFI against fixed thresholds. The remaining checks cross-check the
 * format against the resolution, image mode, magnification and color mode in the ScanParameter.
 */
using TalviTec.AIP.Lib.DevCapDB;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// ジョブフローのバリデートを実行する。
    /// </summary>
    internal class JobFlowValidator
    {
        private readonly FileFormat fileFormat;
        private readonly ScanParameter scanParameter;
        private readonly DeviceInfo deviceInfo;
        /// <summary>
        /// Version thresholds. The comparisons below use &lt;=, so a device must report a version
        /// strictly newer than these to pass.
        /// </summary>
        private readonly SJFI SJFI_303 = new SJFI("3.0.3");
        private readonly SJFI SJFI_306 = new SJFI("3.0.6");

        internal JobFlowValidator(FileFormat fileFormat, ScanParameter scanParameter, DeviceInfo deviceInfo)
        {
            this.fileFormat = fileFormat;
            this.scanParameter = scanParameter;
            this.deviceInfo = deviceInfo;
        }

        /// <summary>
        /// ジョブフローをバリデートする。
        /// </summary>
        internal void validate()
        {
            if (!validateFileFormat())
            {
                throw new InvalidParameterException(ErrorCode.UnsupportFileFormat);
            }
            if (!validateOCRResolution())
            {
                throw new InvalidParameterException(ErrorCode.InvalidOCRResolution);
            }
            if (!validateOCRImageMode())
            {
                throw new InvalidParameterException(ErrorCode.InvalidOCRImageMode);
            }
            if (!validateHighCompressionResolution())
            {
                throw new InvalidParameterException(ErrorCode.InvalidHighCompressionResolution);
            }
            if (!validateMagnification())
            {
                throw new InvalidParameterException(ErrorCode.InvalidHighCompressionOrOCRMagnification);
            }
            if (!validateHighCompressionColorMode())
            {
                throw new InvalidParameterException(ErrorCode.InvalidHighCompressionColorMode);
            }
        }

        /// <summary>
        /// 機能と出力フォーマットが有効であるかバリデートする。
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        private bool validateFileFormat()
        {
            // Built from the device's reported SJFI on each call; the OCR and high-compression
            // version gates below compare against this value.
            var currentDigiDocVersion = new SJFI(deviceInfo.SJFI);

            // XPS形式
            if (fileFormat == FileFormat.XPS || fileFormat == FileFormat.High_Compression_XPS)
            {
                // 3.0.2以降
                if (!deviceInfo.EnableXPS)
                {
                    return false;
                }
            }
            // OCR形式
            if (fileFormat.IsOCRFormat())
            {
                // OCR formats need a device newer than 3.0.6, so a device reporting exactly 3.0.6
                // returns false here.
                if (currentDigiDocVersion <= SJFI_306)
                {
                    return false;
                }
            }
            // 高圧縮DocuWorks形式、高圧縮PDF形式
            if (fileFormat == FileFormat.High_Compression_DocuWorks ||
               fileFormat == FileFormat.High_Compression_PDF)
            {
                // 3.0.4より旧バージョンはサポートされない。
                if (currentDigiDocVersion <= SJFI_303)
                {
                    return false;
                }
            }
            // 高圧縮形式時にFullColorとGrayScaleの両方がサポートされないときはサポートされない
            if (fileFormat.IsHighCompressionFormat() && !deviceInfo.IsSupportScanColorMode(DeviceColorMode.FullColor) && !deviceInfo.IsSupportScanColorMode(DeviceColorMode.Grayscale))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 高圧縮形式解像度がDPI200x200 / DPI300x300 以外のときはサポートされない
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        private bool validateHighCompressionResolution()
        {
            // For example, a high-compression format with Dpi400x400 fails here, while
            // ScanParameter's default Dpi200x200 passes.
            if (fileFormat.IsHighCompressionFormat() && scanParameter.Resolution != Resolution.Dpi200x200 && scanParameter.Resolution != Resolution.Dpi300x300)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// OCR形式時に解像度がDPI200x200 / DPI300x300 以外のときはサポートされない
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        private bool validateOCRResolution()
        {
            if (fileFormat.IsOCRFormat() && scanParameter.Resolution != Resolution.Dpi200x200 && scanParameter.Resolution != Resolution.Dpi300x300)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// OCR時のスキャン画質指定がサポートされているか確認する
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        private bool validateOCRImageMode()
        {
            // ScanParameter starts at ImageMode.Mixed, so this check fails only when Default was
            // set explicitly.
            if (fileFormat.IsOCRFormat() && scanParameter.ImageMode == ImageMode.Default)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 倍率変換が100%でないかを確かめる
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        private bool validateMagnification()
        {
            if (fileFormat.IsHighCompressionFormat() || fileFormat.IsOCRFormat())
            {
                // Compares string forms, so only a magnification whose text is "100" passes.
                // ToObject(100) and ToObject(100.0) both print "100", while Auto prints "Auto" and
                // fails.
                if (scanParameter.Magnification.ToString() != Magnification.ToObject(100).ToString())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 高圧縮時のカラーが白黒でないかを確かめる
        /// </summary>
        /// <returns>バリデート実行結果</returns>
        private bool validateHighCompressionColorMode()
        {
            // Auto, FullColor and Grayscale all pass; Auto is ScanParameter's default.
            if (fileFormat.IsHighCompressionFormat() && scanParameter.ColorMode == ColorMode.BlackAndWhite)
            {
                return false;
            }
            return true;
        }
    }
}
