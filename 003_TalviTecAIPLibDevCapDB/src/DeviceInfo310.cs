/*
 * Extends DeviceInfo with the model name and four more firmware-gated flags. Each flag is decided
 * by comparing the request's SJFI with the shared thresholds in SJFI. The class keeps its own
 * fields holding the same references it passes to the base class.
 */
using TalviTec.AIP.Lib.DevModel;

namespace TalviTec.AIP.Lib.DevCapDB
{
    public class DeviceInfo310 : DeviceInfo
    {
        private UserAgent userAgent;
        private DeviceModel deviceModel;
        private string printJobTicket;

        internal DeviceInfo310(UserAgent userAgent, DeviceModel deviceModel, string printJobTicket)
            : base(userAgent, deviceModel, printJobTicket)
        {
            this.userAgent = userAgent;
            this.deviceModel = deviceModel;
            this.printJobTicket = printJobTicket;
        }

        /// <summary>
        /// デバイス名。
        /// </summary>
        public string ModelName
        {
            get { return deviceModel.Name; }
        }
        public bool EnableThumbnailOnly
        {
            get
            {
                // Thumbnail-only, multilevel compression and JBIG2 need firmware 3.0.11 or later,
                // while plain compression needs 3.0.7. Example: SJFI 3.0.9 enables compression but
                // none of the other three.
                if (userAgent.SJFI < TalviTec.AIP.Lib.DevCapDB.SJFI.SJFI3_0_11)
                {
                    return false;
                }
                return true;
            }
        }
        public bool EnableCompression
        {
            get
            {
                if (userAgent.SJFI < TalviTec.AIP.Lib.DevCapDB.SJFI.SJFI3_0_7)
                {
                    return false;
                }
                return true;
            }
        }
        public bool EnableCompressionMultilevel
        {
            get
            {
                if (userAgent.SJFI < TalviTec.AIP.Lib.DevCapDB.SJFI.SJFI3_0_11)
                {
                    return false;
                }

                // Even on new enough firmware, a model whose scanner is black and white only gets
                // no multilevel compression.
                if (deviceModel.ScannerColorMode == ColorMode.BlackAndWhite)
                {
                    return false;
                }

                return true;
            }
        }
        public bool EnableJBIG2Compression
        {
            get
            {
                if (userAgent.SJFI < TalviTec.AIP.Lib.DevCapDB.SJFI.SJFI3_0_11)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
