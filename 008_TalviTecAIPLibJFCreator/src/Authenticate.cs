/*
 * A closed set of two destination authentication settings. The private constructor makes Rfc2617
 * and Unauthenticated the only instances, so they can be compared by reference. ToString and
 * JobFlowValue return the same stored string, and JobFlowValue is the form meant for the job flow.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// 送信先の認証指定を提供する。
    /// </summary>
    public class Authenticate
    {
        public static readonly Authenticate Rfc2617 = new Authenticate("Rfc2617");
        public static readonly Authenticate Unauthenticated = new Authenticate("Unauthenticated");
        private readonly string value;

        private Authenticate(string value)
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
        /// ジョブフローの認証指定値を取得する
        /// </summary>
        internal string JobFlowValue
        {
            get { return value; }
        }
    }
}
