/*
 * Extends ScanParameter with four more scan settings. The inherited defaults and setter checks
 * still apply. The new properties store any value without checks and start at the default value of
 * their types, since no initializer sets them.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// 3.10でサポートされたスキャン指定を提供する。
    /// </summary>
    public class ScanParameter310 : ScanParameter
    {
        /// <summary>
        /// The base() call runs ScanParameter's field initializers, so every inherited default is
        /// in place before the new properties are used.
        /// </summary>
        public ScanParameter310()
            : base()
        {
        }

        private Darkness darkness;
        private LossyLevel lossyLevel;
        private Multilevel multilevel;
        private Bilevel bilevel;

        /// <summary>
        /// 濃淡を取得する。
        /// </summary>
        public Darkness Darkness
        {
            get { return darkness; }
            set { darkness = value; }
        }

        /// <summary>
        /// 非可逆圧縮度を取得する。
        /// </summary>
        public LossyLevel LossyLevel
        {
            get { return lossyLevel; }
            set { lossyLevel = value; }
        }

        /// <summary>
        /// 多値化方式を取得する。
        /// </summary>
        public Multilevel Multilevel
        {
            get { return multilevel; }
            set { multilevel = value; }
        }

        /// <summary>
        /// 2値化方式を取得する。
        /// </summary>
        public Bilevel Bilevel
        {
            get { return bilevel; }
            set { bilevel = value; }
        }
    }
}
