/*
 * Writes scan settings into the Scanner element of a job flow XML document, taking values from a
 * ScanParameter, the chosen output FileFormat and the device's SJFI version. Write validates first
 * and throws InvalidParameterException on the first bad setting, then fills each element in a
 * fixed sequence. The SJFI version gates what is written: multi-layer output from 3.0.4,
 * compression from 3.0.9, and multilevel compression and JBIG2 bilevel from 3.0.11. Several writes
 * adjust the requested values to suit the file format, so the document can differ from the
 * ScanParameter.
 */
using System;

using System.Xml;
using TalviTec.AIP.Lib.DevCapDB;

namespace TalviTec.AIP.Lib.JFCreator
{
    class Scanner
    {
        #region Fields.

        /// <summary>
        /// The Scanner element path; each write method appends a child path to it.
        /// </summary>
        private const string SCANNER_XPATH = "//jt:ProcessRequest/jt:DocumentProcess/jt:Acquire/jt:Scanner";

        /// <summary>
        /// Starts as a ScanParameter310. If it is replaced by another ScanParameter type, darkness
        /// and compression fall back to their defaults, because they are read only from a
        /// ScanParameter310.
        /// </summary>
        private ScanParameter scanParameter = new ScanParameter310();
        private FileFormat fileFormat;

        private readonly DeviceInfo deviceInfo;
        private readonly SJFI sjfi;

        /// <summary>
        /// Version thresholds compared against sjfi in Write, WriteMultiLayer, WriteCompression and
        /// ValidateThumbnail.
        /// </summary>
        private readonly SJFI SJFI_3_0_4 = new SJFI("3.0.4");
        private readonly SJFI SJFI_3_0_6 = new SJFI("3.0.6");
        private readonly SJFI SJFI_3_0_9 = new SJFI("3.0.9");
        private readonly SJFI SJFI_3_0_11 = new SJFI("3.0.11");

        #endregion

        #region Properties.

        internal ScanParameter ScanParameter
        {
            get { return this.scanParameter; }
            set { scanParameter = value; }
        }

        internal FileFormat FileFormat
        {
            get { return this.fileFormat; }
            set { fileFormat = value; }
        }

        #endregion

        internal Scanner(DeviceInfo deviceInfo, FileFormat fileFormat)
        {
            this.deviceInfo = deviceInfo;
            this.fileFormat = fileFormat;
            // Parses the device's SJFI string once, and every version check uses this value.
            this.sjfi = new SJFI(deviceInfo.SJFI);
        }

        internal void Write(XmlDocument document)
        {
            // Validation comes first, so an invalid combination throws before any node is changed.
            validate();
            this.WriteInputMediumSize(document);
            this.WriteHeadPostion(document);
            this.WriteMagnification(document);
            this.WriteColorMode(document);
            this.WriteImageMode(document);
            // Below SJFI 3.0.4, CreateMultiLayers is left as the template has it.
            if (SJFI_3_0_4 <= sjfi)
            {
                this.WriteMultiLayer(document);
            }
            this.WriteEnableNextOriginal(document);
            this.WriteDuplex(document);
            this.WriteResolution(document);
            this.WriteOutputMediumSize(document);
            this.WriteDarkness(document);
            this.WriteCompression(document);
        }

        #region Write

        internal void WriteInputMediumSize(XmlDocument document)
        {
            const string INPUTMEDIUM_XPATH = SCANNER_XPATH + "/jt:InputMediumSize/jt:StandardMediumSize";
            XmlNode inputNode = JFScliptOperator.GetNode(document, INPUTMEDIUM_XPATH);
            // Each simple write replaces the node's text with the parameter's JobFlowValue. The
            // node must exist in the template.
            inputNode.InnerText = scanParameter.InputMediumSize.JobFlowValue;
        }

        internal void WriteHeadPostion(XmlDocument document)
        {
            const string HEADPOS_XPATH = SCANNER_XPATH + "/jt:HeadPosition";
            XmlNode headposNode = JFScliptOperator.GetNode(document, HEADPOS_XPATH);
            headposNode.InnerText = scanParameter.HeadPosition.JobFlowValue;
        }

        internal void WriteMagnification(XmlDocument document)
        {
            const string MAGNET_XPATH = SCANNER_XPATH + "/jt:Magnification/jt:Isotropic";
            XmlNode magnetiocNode = JFScliptOperator.GetNode(document, MAGNET_XPATH);
            // Magnification is written through ToString rather than through a JobFlowValue.
            magnetiocNode.InnerText = scanParameter.Magnification.ToString();
        }

        internal void WriteColorMode(XmlDocument document)
        {
            const string COLORMODE_XPATH = SCANNER_XPATH + "/jt:ColorMode";
            XmlNode colorModeNode = JFScliptOperator.GetNode(document, COLORMODE_XPATH);
            colorModeNode.InnerText = scanParameter.ColorMode.JobFlowValue;
        }

        internal void WriteImageMode(XmlDocument document)
        {
            const string IMAGEMODE_XPATH = SCANNER_XPATH + "/jt:ImageMode";
            XmlNode imageModeNode = JFScliptOperator.GetNode(document, IMAGEMODE_XPATH);
            // For OCR formats a Halftone request is written as Mixed. For example, OCR_PDF with
            // Halftone yields Mixed, while PDF with Halftone keeps Halftone.
            if (this.fileFormat.IsOCRFormat() && this.scanParameter.ImageMode == ImageMode.Halftone)
            {
                imageModeNode.InnerText = ImageMode.Mixed.JobFlowValue;
            }
            else
            {
                imageModeNode.InnerText = scanParameter.ImageMode.JobFlowValue;
            }
        }

        internal void WriteMultiLayer(XmlDocument document)
        {
            const string MULTILAYER_XPATH = SCANNER_XPATH + "/jt:CreateMultiLayers";
            XmlNode multiLayerNode = JFScliptOperator.GetNode(document, MULTILAYER_XPATH);
            // A template without CreateMultiLayers is left unchanged.
            if (multiLayerNode != null)
            {
                // High compression formats get ObjectSeparation and always get jt:withThumbnails.
                // bool.ToString gives True or False, which is lowered to true or false. By this
                // point validate has already rejected thumbnails for formats and versions that do
                // not allow them.
                if (this.fileFormat.IsHighCompressionFormat())
                {
                    multiLayerNode.InnerText = "ObjectSeparation";
                    XmlAttribute attWithThumbnails = (XmlAttribute)multiLayerNode.Attributes.GetNamedItem("jt:withThumbnails");
                    attWithThumbnails.Value = this.scanParameter.WithThumbnails.ToString().ToLowerInvariant();
                }
                else
                {
                    multiLayerNode.InnerText = "None";
                    // From 3.0.11, the plain DocuWorks, OCR_DocuWorks and XPS formats also carry
                    // the thumbnail flag, matching the cases ValidateThumbnail accepts. Other
                    // formats keep the template's attribute value.
                    if (this.sjfi >= this.SJFI_3_0_11)
                    {
                        if (this.fileFormat == FileFormat.DocuWorks
                            || this.fileFormat == FileFormat.OCR_DocuWorks
                            || this.fileFormat == FileFormat.XPS)
                        {
                            XmlAttribute attWithThumbnails = (XmlAttribute)multiLayerNode.Attributes.GetNamedItem("jt:withThumbnails");
                            attWithThumbnails.Value = this.scanParameter.WithThumbnails.ToString().ToLowerInvariant();
                        }
                    }
                }
            }
        }

        internal void WriteEnableNextOriginal(XmlDocument document)
        {
            const string ENABLENEXTORIGINAL_XPATH = SCANNER_XPATH + "/jt:EnableNextOriginal";
            XmlNode enableNextOriginalNode = JFScliptOperator.GetNode(document, ENABLENEXTORIGINAL_XPATH);
            // Lowercased so the text reads true or false rather than True or False.
            enableNextOriginalNode.InnerText = scanParameter.EnableNextOriginal.ToString().ToLowerInvariant();
        }

        internal void WriteDuplex(XmlDocument document)
        {
            const string DUPLEX_XPATH = SCANNER_XPATH + "/jt:Duplex";
            XmlNode duplexNode = JFScliptOperator.GetNode(document, DUPLEX_XPATH);
            duplexNode.InnerText = scanParameter.Duplex.JobFlowValue;
        }

        internal void WriteResolution(XmlDocument document)
        {
            const string RESOLUTION_XPATH = SCANNER_XPATH + "/jt:Resolution";
            XmlNode resolutionNode = JFScliptOperator.GetNode(document, RESOLUTION_XPATH);
            resolutionNode.InnerText = scanParameter.Resolution.JobFlowValue;
        }

        internal void WriteOutputMediumSize(XmlDocument document)
        {
            const string OUTPUT_XPATH = SCANNER_XPATH + "/jt:OutputMediumSize/jt:StandardMediumSize";
            XmlNode outputNode = JFScliptOperator.GetNode(document, OUTPUT_XPATH);
            outputNode.InnerText = scanParameter.OutputMediumSize.JobFlowValue;
        }

        internal void WriteDarkness(XmlDocument document)
        {
            // Darkness.Default is used unless the parameter is a ScanParameter310 with a non-null
            // Darkness. If the template has no Darkness node, nothing is written.
            Darkness darkness = Darkness.Default;
            if (this.ScanParameter is ScanParameter310)
            {
                ScanParameter310 newScanParam = (ScanParameter310)this.ScanParameter;
                if (newScanParam.Darkness != null)
                {
                    darkness = newScanParam.Darkness;
                }
            }
            const string DARK_PATH = SCANNER_XPATH + "/jt:Darkness";
            XmlNode darknessNode = JFScliptOperator.GetNode(document, DARK_PATH);
            if (darknessNode != null)
            {
                darknessNode.InnerText = darkness.ToString();
            }
        }

        internal void WriteCompression(XmlDocument document)
        {
            // Below SJFI 3.0.9 the compression elements are not touched at all.
            if (sjfi >= SJFI_3_0_9)
            {
                // These starting values apply when the parameter is not a ScanParameter310 or
                // leaves a setting null.
                Bilevel bilevel = Bilevel.Auto;
                LossyLevel lossyLevel = LossyLevel.Default;
                Multilevel multilevel = Multilevel.JPEG;

                if (this.ScanParameter is ScanParameter310)
                {
                    ScanParameter310 newScanParam = (ScanParameter310)this.ScanParameter;
                    if (newScanParam.Bilevel != null)
                    {
                        bilevel = newScanParam.Bilevel;
                    }
                    if (newScanParam.LossyLevel != null)
                    {
                        lossyLevel = newScanParam.LossyLevel;
                    }
                    if (newScanParam.Multilevel != null)
                    {
                        multilevel = newScanParam.Multilevel;
                    }
                }

                // Each branch keeps only the bilevel and multilevel algorithms listed for its
                // format and replaces the others with Auto or JPEG. PDF and OCR_PDF pass every
                // value through unchanged, and LossyLevel is never corrected. For example, MH
                // requested with High_Compression_PDF becomes Auto.
                if (this.fileFormat == FileFormat.High_Compression_PDF || this.fileFormat == FileFormat.High_Compression_OCR_PDF)
                {
                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Auto,
                    // Default,
                    // MMR,
                    // JBIG2A,
                    // JBIG2H
                    // 以外は 初期値 Auto　に補正する
                    if (bilevel != Bilevel.Default && bilevel != Bilevel.Auto && bilevel != Bilevel.MMR
                        && bilevel != Bilevel.JBIG2A && bilevel != Bilevel.JBIG2H)
                    {
                        bilevel = Bilevel.Auto;
                    }
                }
                else if (this.fileFormat == FileFormat.PDF || this.fileFormat == FileFormat.OCR_PDF)
                {
                }
                else if (this.fileFormat == FileFormat.High_Compression_DocuWorks || this.fileFormat == FileFormat.High_Compression_OCR_DocuWorks)
                {
                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Auto,
                    // Default,
                    // MMR
                    // 以外は 初期値 Auto　に補正する
                    if (bilevel != Bilevel.Default && bilevel != Bilevel.Auto && bilevel != Bilevel.MMR)
                    {
                        // For example, JBIG2A requested with High_Compression_DocuWorks ends as
                        // Auto.
                        bilevel = Bilevel.Auto;
                    }

                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Default,
                    // JPEG
                    // 以外は 初期値 JPEGに補正する
                    if (multilevel != Multilevel.Default && multilevel != Multilevel.JPEG)
                    {
                        multilevel = Multilevel.JPEG;
                    }
                }
                else if (this.fileFormat == FileFormat.High_Compression_XPS)
                {
                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Auto,
                    // Default,
                    // 以外は 初期値 Auto　に補正する
                    if (bilevel != Bilevel.Default && bilevel != Bilevel.Auto)
                    {
                        // For High_Compression_XPS even MH and MMR are replaced by Auto.
                        bilevel = Bilevel.Auto;
                    }

                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Default,
                    // JPEG
                    // 以外は 初期値 JPEGに補正する
                    if (multilevel != Multilevel.Default && multilevel != Multilevel.JPEG)
                    {
                        multilevel = Multilevel.JPEG;
                    }
                }
                else if (this.fileFormat == FileFormat.DocuWorks
                    || this.fileFormat == FileFormat.OCR_DocuWorks
                    || this.fileFormat == FileFormat.XPS
                    || this.fileFormat == FileFormat.TIFF_Single
                    || this.fileFormat == FileFormat.TIFF_Multi
                    || this.fileFormat == FileFormat.TIFF_FX
                    || this.fileFormat == FileFormat.NotSpecified)
                {
                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Auto,
                    // Default,
                    // MH,
                    // MMR
                    // 以外は 初期値 Auto　に補正する
                    if (bilevel != Bilevel.Default && bilevel != Bilevel.Auto && bilevel != Bilevel.MH && bilevel != Bilevel.MMR)
                    {
                        // For plain DocuWorks, XPS, TIFF and NotSpecified, JBIG2A and JBIG2H
                        // become Auto here.
                        bilevel = Bilevel.Auto;
                    }

                    // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                    // Default,
                    // JPEG
                    // 以外は 初期値 JPEGに補正する
                    if (multilevel != Multilevel.Default && multilevel != Multilevel.JPEG)
                    {
                        multilevel = Multilevel.JPEG;
                    }
                }
                else
                {
                    // Reached only when the format matches none of the branches above; both
                    // algorithms reset to their defaults.
                    bilevel = Bilevel.Auto;
                    multilevel = Multilevel.JPEG;
                }

                // アルゴリズム各実装ごとの初期値に補正する仕様趣旨に従い
                // SJFI 3.0.11 未満の場合 Auto,Default,MH, MMRPass
                // 以外は 初期値 Autoに補正する
                if (this.sjfi < this.SJFI_3_0_11)
                {
                    // This runs after the per-format pass. On a device below 3.0.11, a JBIG2H
                    // value kept for High_Compression_PDF still ends as Auto.
                    if (bilevel == Bilevel.JBIG2A || bilevel == Bilevel.JBIG2H)
                    {
                        bilevel = Bilevel.Auto;
                    }
                }

                const string BILEVEL_XPATH = SCANNER_XPATH + "/jt:Compression/jt:Bilevel";
                XmlNode bilevelNode = JFScliptOperator.GetNode(document, BILEVEL_XPATH);
                // The Bilevel and LossyLevel nodes are optional in the template; an absent node is
                // skipped.
                if (bilevelNode != null)
                {
                    bilevelNode.InnerText = bilevel.ToString();
                }

                const string LOSSY_XPATH = SCANNER_XPATH + "/jt:Compression/jt:LossyLevel";
                XmlNode lossyNode = JFScliptOperator.GetNode(document, LOSSY_XPATH);
                if (lossyNode != null)
                {
                    lossyNode.InnerText = lossyLevel.ToString();
                }
                // Multilevel is written only from 3.0.11, so the earlier corrections to it have no
                // effect below that version.
                if (this.sjfi >= SJFI_3_0_11)
                {
                    const string MULTILEVEL_XPATH = SCANNER_XPATH + "/jt:Compression/jt:Multilevel";
                    XmlNode multilevelNode = JFScliptOperator.GetNode(document, MULTILEVEL_XPATH);
                    if (multilevelNode != null)
                    {
                        multilevelNode.InnerText = multilevel.ToString();
                    }
                }
            }
        }

        #endregion

        #region Validate

        private void validate()
        {
            // Checks run in this order, and the first failure throws with its own error code.
            if (!ValidateInputMediumSize())
            {
                throw new InvalidParameterException(ErrorCode.InvalidInputMediumSize);
            }
            if (!ValidateColorMode())
            {
                throw new InvalidParameterException(ErrorCode.InvalidScannerColorMode);
            }
            if (!ValidateOutPutDocumentSize())
            {
                throw new InvalidParameterException(ErrorCode.InvalidOutPutDocumentSize);
            }
            if (!ValidateThumbnail())
            {
                throw new InvalidParameterException(ErrorCode.ThumbnailsNotAvailable);
            }

        }

        internal bool ValidateInputMediumSize()
        {
            // Only these sizes, plus Auto and Mixed, are accepted as input. NotSpecified and any
            // other DocumentSize fail with InvalidInputMediumSize.
            if (this.scanParameter.InputMediumSize == DocumentSize.ISO_A3SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_A4SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_A4LEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_A5SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_A5LEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_A6SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_B4SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_B5SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.ISO_B5LEF ||
                this.scanParameter.InputMediumSize == DocumentSize.JIS_B4SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.JIS_B5SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.JIS_B5LEF ||
                this.scanParameter.InputMediumSize == DocumentSize.JIS_B6SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.JP_PostCard_SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.TW_8KaiSEF ||
                this.scanParameter.InputMediumSize == DocumentSize.TW_16KaiSEF ||
                this.scanParameter.InputMediumSize == DocumentSize.Letter_SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.Letter_LEF ||
                this.scanParameter.InputMediumSize == DocumentSize.Ledger_SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.Legal_SEF ||
                this.scanParameter.InputMediumSize == DocumentSize.Auto ||
                this.scanParameter.InputMediumSize == DocumentSize.Mixed)
            {
                return true;
            }
            return false;
        }

        internal bool ValidateColorMode()
        {
            // Full color and grayscale are rejected only when the device lacks that scan mode. Any
            // other color mode passes whatever the device supports.
            if (!this.deviceInfo.IsSupportScanColorMode(DeviceColorMode.FullColor) && scanParameter.ColorMode == ColorMode.FullColor)
            {
                return false;
            }
            if (!this.deviceInfo.IsSupportScanColorMode(DeviceColorMode.Grayscale) && scanParameter.ColorMode == ColorMode.Grayscale)
            {
                return false;
            }
            return true;
        }

        internal bool ValidateOutPutDocumentSize()
        {
            // Automatic magnification needs a target size. Auto with an output size of
            // NotSpecified is rejected, while a fixed magnification accepts NotSpecified.
            if ((scanParameter.Magnification == Magnification.Auto) && (scanParameter.OutputMediumSize == DocumentSize.NotSpecified))
            {
                return false;
            }
            return true;
        }

        private bool ValidateThumbnail()
        {
            // Thumbnails are allowed per format from a given version: plain DocuWorks,
            // OCR_DocuWorks and XPS from 3.0.11, High_Compression_XPS from 3.0.6, and the high
            // compression DocuWorks formats from 3.0.4. For example, High_Compression_XPS on 3.0.5
            // returns false. The PDF and TIFF formats never allow thumbnails.
            if (this.ScanParameter.WithThumbnails)
            {
                if (this.sjfi >= this.SJFI_3_0_11)
                {
                    if (this.FileFormat == FileFormat.DocuWorks
                        || this.FileFormat == FileFormat.OCR_DocuWorks
                        || this.FileFormat == FileFormat.XPS)
                    {
                        return true;
                    }
                }
                if (this.sjfi >= this.SJFI_3_0_6)
                {
                    if (this.FileFormat == FileFormat.High_Compression_XPS)
                    {
                        return true;
                    }
                }
                if (this.sjfi >= this.SJFI_3_0_4)
                {
                    if (this.FileFormat == FileFormat.High_Compression_DocuWorks
                        || this.FileFormat == FileFormat.High_Compression_OCR_DocuWorks)
                    {
                        return true;
                    }
                }
                return false;
            }
            // When thumbnails are not requested, every format and version passes.
            return true;
        }

        #endregion
    }
}
