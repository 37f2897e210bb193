/*
 * A closed set of scan color settings. Because the constructor is private, the four static fields
 * are the only instances and are compared by reference, as JobFlowValidator does when it rejects
 * BlackAndWhite for high-compression formats.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// スキャン色数指定を提供する。
    /// </summary>
    public class ColorMode
    {
        public static readonly ColorMode Auto = new ColorMode("Auto");
        public static readonly ColorMode FullColor = new ColorMode("FullColor");
        public static readonly ColorMode Grayscale = new ColorMode("Grayscale");
        public static readonly ColorMode BlackAndWhite = new ColorMode("BlackAndWhite");
        private readonly string value;

        private ColorMode(string value)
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
        /// ジョブフローのカラーモード指定値を取得する
        /// </summary>
        internal string JobFlowValue
        {
            // Returns the same string as ToString; this is the form written into the job flow.
            // ScanParameter starts at Auto.
            get { return value; }
        }
    }
}
