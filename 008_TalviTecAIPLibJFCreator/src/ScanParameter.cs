/*
 * A mutable set of scan settings that a caller fills in and JobFlowValidator reads. Every
 * object-valued setter rejects null with ArgumentNullException. The two paper-size setters also
 * reject certain sizes and throw ArgumentException with a message from Resources. The defaults are
 * assigned directly and bypass the setters; they satisfy every scan-setting rule JobFlowValidator
 * applies (200x200 dpi, magnification "100", Mixed image mode, Auto color), so only the file
 * format and device can fail a fresh object.
 */
using TalviTec.AIP.Lib.JFCreator.Properties;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// スキャン指定を提供する。
    /// </summary>
    public class ScanParameter
    {
        /// <summary>
        /// Input starts at Auto and output at NotSpecified. Each default is a value its own setter
        /// accepts, and each side refuses a value the other allows: input refuses NotSpecified, and
        /// output refuses Auto.
        /// </summary>
        private DocumentSize inputMediumSize = JFCreator.DocumentSize.Auto;
        private HeadPosition headPosition = JFCreator.HeadPosition.Left;
        private Duplex duplex = JFCreator.Duplex.Simplex;
        private ImageMode imageMode = JFCreator.ImageMode.Mixed;
        private ColorMode colorMode = JFCreator.ColorMode.Auto;
        private bool withThumbnails = false;
        private Resolution resolution = JFCreator.Resolution.Dpi200x200;
        /// <summary>
        /// Creates a new Magnification for each ScanParameter; ToObject(100) yields the string
        /// "100" that JobFlowValidator's magnification check compares against.
        /// </summary>
        private Magnification magnification = JFCreator.Magnification.ToObject(100);
        private bool enableNextOriginal = false;
        private DocumentSize outputMediumSize = JFCreator.DocumentSize.NotSpecified;

        /// <summary>
        /// 入力用紙サイズを指定する。
        /// </summary>
        public DocumentSize InputMediumSize
        {
            get { return inputMediumSize; }
            set
            {
                // The null check runs before the NotSpecified comparison, so null raises
                // ArgumentNullException rather than ArgumentException.
                if (value == null) throw new System.ArgumentNullException("InputMediumSize");
                if (value == DocumentSize.NotSpecified)
                {
                    throw new System.ArgumentException(Resources.UnsupportInputDocumentSizeNotSpecified);
                }
                inputMediumSize = value;
            }
        }

        /// <summary>
        /// 原稿の向きを指定する。
        /// </summary>
        public HeadPosition HeadPosition
        {
            get { return headPosition; }
            set
            {
                if (value == null) throw new System.ArgumentNullException("HeadPosition");
                headPosition = value;
            }
        }

        /// <summary>
        /// 両面スキャンを指定する。
        /// </summary>
        public Duplex Duplex
        {
            get { return duplex; }
            set
            {
                if (value == null) throw new System.ArgumentNullException("Duplex");
                duplex = value;
            }
        }

        /// <summary>
        /// 画質指定を取得する。
        /// </summary>
        public ImageMode ImageMode
        {
            get { return imageMode; }
            set
            {
                if (value == null) throw new System.ArgumentNullException("ImageMode");
                imageMode = value;
            }
        }

        /// <summary>
        /// スキャン色数を指定する。
        /// </summary>
        public ColorMode ColorMode
        {
            get { return colorMode; }
            set
            {
                if (value == null) throw new System.ArgumentNullException("ColorMode");
                colorMode = value;
            }
        }

        /// <summary>
        /// サムネイルの作成を指定する。
        /// </summary>
        public bool WithThumbnails
        {
            get { return withThumbnails; }
            // Not validated; any value is stored.
            set { withThumbnails = value; }
        }

        /// <summary>
        /// スキャン解像度を指定する。
        /// </summary>
        public Resolution Resolution
        {
            get { return resolution; }
            set
            {
                if (value == null) throw new System.ArgumentNullException("Resolution");
                resolution = value;
            }
        }

        /// <summary>
        /// 拡大率を指定する。
        /// </summary>
        public Magnification Magnification
        {
            get { return magnification; }
            set
            {
                // Any non-null Magnification is accepted here, including Auto. The 100 requirement
                // for OCR and high-compression formats is enforced later by JobFlowValidator.
                if (value == null) throw new System.ArgumentNullException("Magnification");
                magnification = value;
            }
        }

        /// <summary>
        /// 次原稿受付を指定する。
        /// </summary>
        public bool EnableNextOriginal
        {
            get { return enableNextOriginal; }
            set { enableNextOriginal = value; }
        }

        /// <summary>
        /// 出力用紙サイズを指定する。
        /// </summary>
        public DocumentSize OutputMediumSize
        {
            get { return outputMediumSize; }
            set
            {
                if (value == null) throw new System.ArgumentNullException("OutputMediumSize");
                // Auto and Mixed are refused for output; NotSpecified and every other size are
                // stored.
                if (value == DocumentSize.Auto)
                {
                    throw new System.ArgumentException(Resources.UnsupportOutputDocumentSizeAuto);
                }
                if (value == DocumentSize.Mixed)
                {
                    throw new System.ArgumentException(Resources.UnsupportOutputDocumentSizeMixed);
                }
                outputMediumSize = value;
            }
        }
    }
}
