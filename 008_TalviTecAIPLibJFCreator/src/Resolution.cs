/*
 * A closed set of four scan resolutions, each holding the text written into the job flow, for
 * example "300x300/dpi". ScanParameter defaults to Dpi200x200, and JobFlowValidator accepts only
 * Dpi200x200 and Dpi300x300 when the output format is OCR or high compression.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// スキャン解像度指定を提供する。
    /// </summary>
    public class Resolution
    {
        public static readonly Resolution Dpi200x200 = new Resolution("200x200/dpi");
        public static readonly Resolution Dpi300x300 = new Resolution("300x300/dpi");
        public static readonly Resolution Dpi400x400 = new Resolution("400x400/dpi");
        public static readonly Resolution Dpi600x600 = new Resolution("600x600/dpi");
        private readonly string value;

        private Resolution(string value)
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
        /// ジョブフローの解像度指定値を取得する
        /// </summary>
        internal string JobFlowValue
        {
            get { return value; }
        }
    }
}
