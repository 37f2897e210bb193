/*
 * Presents one device's capabilities by combining two sources: values parsed from the User-Agent,
 * and the matching DeviceModel from the device list. The User-Agent supplies the EWB version,
 * product code, SJFI, IP address and DConf flags. The DeviceModel supplies color modes, print
 * formats, and XPS and ticket support. Feature flags such as high compression, OCR and linearize
 * are derived by comparing the device's SJFI with fixed firmware thresholds. List properties build
 * a new list on every read, and the IsSupport methods search those lists by reference. That search
 * works because the color-mode and format types expose only shared static instances.
 */
using System.Collections.Generic;
using TalviTec.AIP.Lib.DevModel;

namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// デバイス情報クラス。
    /// </summary>
    public class DeviceInfo
    {
        // ファーム・バージョンの比較用定数
        private readonly SJFI SJFI_304 = new SJFI("3.0.4");
        /// <summary>
        /// Compared with the device's SJFI through the overloaded operators, which order the three
        /// numbers numerically, so 3.0.11 counts as later than 3.0.8.
        /// </summary>
        private readonly SJFI SJFI_307 = new SJFI("3.0.7");
        private readonly SJFI SJFI_308 = new SJFI("3.0.8");

        /// <summary>
        /// The parsed header. Its SJFI is always set, since UserAgent throws when the JFI parameter
        /// is missing.
        /// </summary>
        private readonly UserAgent userAgent;
        private readonly string printJobTicket;
        private readonly DeviceModel deviceModel;

        /// <summary>
        /// EWB バージョン。
        /// </summary>
        public string EWBVerison
        {
            get { return userAgent.EWBVersion; }
        }

        /// <summary>
        /// デバイス製品コード。
        /// </summary>
        public string PCode
        {
            get { return userAgent.PCode; }
        }

        /// <summary>
        /// SJFI。
        /// </summary>
        public string SJFI
        {
            get { return userAgent.SJFI.Value; }
        }

        /// <summary>
        /// デバイスIP。
        /// </summary>
        public string IPAddress
        {
            get { return userAgent.IPAddress; }
        }

        /// <summary>
        /// ダウンロード印刷(PDL)。
        /// </summary>
        public bool EnableDownloadPrint
        {
            get { return userAgent.EnableDownloadPrint; }
        }

        /// <summary>
        /// デバイス側指示の直接印刷機能。
        /// </summary>
        public bool DADFOption
        {
            get { return userAgent.DADFOption; }
        }

         /// <summary>
        /// スキャンサポートカラーモードリスト。
        /// </summary>
        public IList<DeviceColorMode> ScanSupportColorMode
        {
            // カラーめードは FullColor、Grayscale や BlackAndWhite は連続番号になっているので、
            // enum のままでいい。ここでは、デバイス設定情報が上記の連続番号で設定されたと期待します。
            get { return createColorModeList(deviceModel.ScannerColorMode); }
        }

        /// <summary>
        /// 指定されたスキャラーカラーモードはサポートされているかを判断するためです。
        /// </summary>
        /// <param name="colorMode">スキャラーカラーモード。</param>
        /// <returns>true:サポートされています。false：サポートされていません。</returns>
        public bool IsSupportScanColorMode(DeviceColorMode colorMode)
        {
            if (colorMode == null)
            {
                throw new System.ArgumentNullException("colorMode");
            }

            // Builds the scan list afresh and compares by reference. DeviceColorMode has a private
            // constructor, so its three static fields are the only instances that can match.
            foreach (DeviceColorMode dcm in ScanSupportColorMode)
            {
                if (dcm == colorMode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// スキャン最大文章サイズ。
        /// </summary>
        public DeviceDocumentSize MaxDocumentSize
        {
            // 現状は A3SEF で固定なので、 enum でいい。
            get { return DeviceDocumentSize.ISO_A3SEF; }
        }

        /// <summary>
        /// XPS 出力フォーマットの対応状況。
        /// </summary>
        public bool EnableXPS
        {
            get { return deviceModel.SerializationXPS; }
        }

        /// <summary>
        /// 画像の高圧縮オプション。
        /// </summary>
        /// <remarks> SJFI バージョンが 3.0.4 以降なので、tiff-multi, tiff-single,
        /// JFIF オプションを選択した時に、 FullColor,Gray Scale が対応できます。
        /// ただし EWBVersion によって次の条件があります。
        ///   2.1.0 以下 : _highComp=0 と _highComp=1
        ///   2.1.1 以上 : _highComp=2 と _highComp=3
        /// 実際の利用ではこのあたりは隠蔽すること。 </remarks>
        public bool EnableHighCompression
        {
            get
            {
                // True only when the firmware is 3.0.4 or later and the scanner supports more than
                // black and white. Example: SJFI 3.0.5 with ScannerColorMode Grayscale gives the
                // list BlackAndWhite, Grayscale, so the Grayscale check succeeds and the result is
                // true. The same SJFI with BlackAndWhite gives false.
                if (userAgent.SJFI >= SJFI_304)
                {
                    if (IsSupportScanColorMode(DeviceColorMode.FullColor) ||
                        IsSupportScanColorMode(DeviceColorMode.Grayscale))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// OCR テキスト抽出。
        /// </summary>
        public bool EnableOCR
        {
            // Example: SJFI 3.0.10 passes, because the last parts compare as numbers (10 against
            // 7), not as text.
            get { return userAgent.SJFI >= SJFI_307; }
        }

        /// <summary>
        /// OCR レイアウト再現。
        /// </summary>
        public bool EnableLinearize
        {
            get { return userAgent.SJFI >= SJFI_308; }
        }

        /// <summary>
        /// 印刷サポートファイル形式のリスト。
        /// </summary>
        public IList<DeviceFileFormat> PrintSupportFormat
        {
            // Maps each Format of the model through DeviceFileFormat.Convert, in array order. An
            // empty array gives an empty list, and a format with no mapping throws
            // InvalidProgramException.
            get { return createDeviceFileFormatList(deviceModel.PrintFormats); }
        }

        /// <summary>
        /// 指定されたプリントファイルフォーマットはサポートされているかを判断するためです。
        /// </summary>
        /// <param name="format">ファイルフォーマット。</param>
        /// <returns>true : サポートされています。false :サポートされていません。</returns>
        public bool IsSupportPrintFileFormat(DeviceFileFormat format)
        {
            if (format == null)
            {
                throw new System.ArgumentNullException("format");
            }

            // Reference comparison, as for color modes, over a list rebuilt on every call.
            foreach (DeviceFileFormat dff in PrintSupportFormat)
            {
                if (dff == format)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// プリント・ジョブ・チケット。
        /// </summary>
        public string PrintJobTicket
        {
            get { return printJobTicket; }
        }

        /// <summary>
        /// プリント・ジョブ・チケット機能のサポートの有無。
        /// </summary>
        public bool EnablePrintJobTicket
        {
            // Reports only the model's support flag. The ticket value itself comes from the
            // request header and may be null even when this is true.
            get { return deviceModel.PrintJobTicket; }
        }

        /// <summary>
        /// 印刷サポートカラーモードリスト。
        /// </summary>
        public IList<DeviceColorMode> PrintSupportColorMode
        {
            get { return createColorModeList(deviceModel.PrintColorMode); }
        }

        /// <summary>
        /// 指定されたプリントカラーモードはサポートされているかを判断するためです。
        /// </summary>
        /// <param name="colorMode">プリントカラーモード。</param>
        /// <returns>true : サポートされています。false :サポートされていません。</returns>
        public bool IsSupportPrintColorMode(DeviceColorMode colorMode)
        {
            if (colorMode == null)
            {
                throw new System.ArgumentNullException("colorMode");
            }

            foreach (DeviceColorMode dcm in PrintSupportColorMode)
            {
                if (dcm == colorMode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="userAgent">UserAgent の情報オブジェクト。</param>
        /// <param name="deviceModel">デバイス・モデルオブジェクト。</param>
        /// <param name="printJobTicket">プリント・ジョブ・チケット。</param>
        internal DeviceInfo(UserAgent userAgent, DeviceModel deviceModel, string printJobTicket)
        {
            // Stores the references as given. The only caller in this code passes a parsed
            // UserAgent and a model taken from the device list.
            this.userAgent = userAgent;
            this.deviceModel = deviceModel;
            this.printJobTicket = printJobTicket;
        }

        #region 内部メソッド

        /// <summary>
        /// カラーモードリスト取得。
        /// </summary>
        /// <param name="colorMode">カラーモードのレンジ。</param>
        /// <returns>カラーモードのリスト。</returns>
        private IList<DeviceColorMode> createColorModeList(ColorMode colorMode)
        {
            // Builds a cumulative list: BlackAndWhite always, Grayscale unless the range is
            // BlackAndWhite, and FullColor for any range other than the two checked below.
            // Example: Grayscale yields BlackAndWhite, Grayscale; FullColor yields all three.
            IList<DeviceColorMode> cm = new List<DeviceColorMode>();

            cm.Add(DeviceColorMode.BlackAndWhite);

            if (colorMode == ColorMode.BlackAndWhite)
            {
                return cm;
            }

            cm.Add(DeviceColorMode.Grayscale);

            if (colorMode == ColorMode.Grayscale)
            {
                return cm;
            }

            cm.Add(DeviceColorMode.FullColor);

            return cm;
        }

        /// <summary>
        /// ファイルフォーマットのリスト取得。
        /// </summary>
        /// <param name="formatArray">プリントフォーマットの配列。</param>
        /// <returns>プリントフォーマットのリスト。</returns>
        private IList<DeviceFileFormat> createDeviceFileFormatList(Format[] formatArray)
        {
            // A new list is returned each time, so a caller changing it does not affect later
            // reads.
            IList<DeviceFileFormat> formatList = new List<DeviceFileFormat>();

            foreach (Format format in formatArray)
            {
                formatList.Add(DeviceFileFormat.Convert(format));
            }

            return formatList;
        }

        #endregion //内部メソッド
    }
}
