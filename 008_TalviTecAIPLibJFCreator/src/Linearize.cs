/*
 * A closed set of three linearize settings whose strings are written into the job flow. Attachment
 * and FileTransfer expose this through a Linearize property that forwards to their Serialization.
 * The private constructor makes True, False and Default the only instances.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// リニアライズ指定を提供する。
    /// </summary>
    public class Linearize
    {
        /// <summary>
        /// True and False carry the lowercase strings "true" and "false", while Default carries
        /// "Default".
        /// </summary>
        public static readonly Linearize True = new Linearize("true");
        public static readonly Linearize False = new Linearize("false");
        public static readonly Linearize Default = new Linearize("Default");
        private readonly string value;

        private Linearize(string value)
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
        /// ジョブフローのリニアライズ指定値を取得する
        /// </summary>
        internal string JobFlowValue
        {
            get { return value; }
        }
    }
}
