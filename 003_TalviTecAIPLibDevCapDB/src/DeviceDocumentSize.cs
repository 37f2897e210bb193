/*
 * Holds the single fixed document size, ISO_A3SEF, as a shared instance that callers compare by
 * reference.
 */
namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// デバイスサイズのタイプ。
    /// </summary>
    public class DeviceDocumentSize
    {

        public static readonly DeviceDocumentSize ISO_A3SEF = new DeviceDocumentSize();

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private DeviceDocumentSize()
        {

        }
    }
}
