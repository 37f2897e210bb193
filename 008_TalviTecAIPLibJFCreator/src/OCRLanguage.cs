/*
 * A closed set of five OCR languages; the private constructor limits instances to the static
 * fields. OCR defaults to JA, and OCR.WriteLanguage writes JobFlowValue, a lowercase language tag
 * such as "zh-cn", into the jt:lang attribute of the job flow's OCR element.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// OCRの文字言語を提供する
    /// </summary>
    public class OCRLanguage
    {
        public static readonly OCRLanguage JA = new OCRLanguage("ja");
        public static readonly OCRLanguage EN = new OCRLanguage("en");
        public static readonly OCRLanguage ZH_CN = new OCRLanguage("zh-cn");
        public static readonly OCRLanguage ZH_TW = new OCRLanguage("zh-tw");
        public static readonly OCRLanguage KO = new OCRLanguage("ko");
        private readonly string value;

        private OCRLanguage(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// 文字列表現を取得する。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return value;
        }

        /// <summary>
        /// ジョブフローのOCR文字言語指定値を取得する
        /// </summary>
        internal string JobFlowValue
        {
            get { return value; }
        }
    }
}
