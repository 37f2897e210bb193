namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// デバイスカラーモード情報。
    /// </summary>
    public class DeviceColorMode
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private DeviceColorMode()
        {
        }

        #region static 初期化

        /// <summary>
        /// フルカラー。
        /// </summary>
        public static readonly DeviceColorMode FullColor = new DeviceColorMode();

        /// <summary>
        /// グレーカラー。
        /// </summary>
        public static readonly DeviceColorMode Grayscale = new DeviceColorMode();

        /// <summary>
        /// 白黒カラー。
        /// </summary>
        public static readonly DeviceColorMode BlackAndWhite = new DeviceColorMode();

        #endregion
    }
}
