/*
 * Builds a DeviceInfo from the headers of an incoming EWB request. The User-Agent header is parsed
 * into a UserAgent. Its SJFI and product code pick a DeviceModel from a list deserialized from an
 * embedded XML resource. The FX-Access-Ticket header is passed along as the print job ticket. The
 * model list is read on first use and kept in a static field, so later lookups reuse the same
 * object. The class has only static members and a private constructor, so it is never
 * instantiated.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Specialized;
using TalviTec.AIP.Lib.DevCapDB.Properties;
using TalviTec.AIP.Lib.DevModel;

namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// デバイス情報管理。
    /// </summary>
    public class DeviceDataManager
    {
        /// <summary>
        /// Web ブラウザのユーザーエージェント取得キー。
        /// </summary>
        private const string USER_AGENT_KEY = "User-Agent";

        /// <summary>
        /// Web ブラウザの プリント・ジョブ・チケット取得キー。
        /// </summary>
        private const string PRINT_JOB_TICKET_KEY = "FX-Access-Ticket";

        /// <summary>
        /// Device Information List の名前空間。
        /// </summary>
        private const string DeviceListNameSpace = "http://www.talvitec.co.jp/2005/ApeosiiX/JFSE/deviceList";

        /// <summary>
        /// static DeviceModelList object
        /// </summary>
        private static DeviceModelList deviceModelListObject;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private DeviceDataManager()
        {            
        }

        #region 外部メソッド
        
        /// <summary>
        /// ApeosIIX の情報を取得する。
        /// </summary>
        /// <param name="ewbRequestHeaders">EWB のリクエストのヘッダー。</param>
        /// <returns>デバイス情報の取得に失敗したら、null が返却される。</returns>
        public static DeviceInfo GetDeviceInfo(NameValueCollection ewbRequestHeaders)
        {
            if (ewbRequestHeaders == null)
            {
                throw new System.ArgumentNullException("ewbRequestHeaders");
            }

            // ユーザエージェント取得。
            UserAgent userAgentArgs = new UserAgent(ewbRequestHeaders.Get(USER_AGENT_KEY));
            // 同じプロダクトコードの独自の SJFI が存在するので、プロダクトコード &&(or || ) SJFI で判定する。
            DeviceModel deviceModelObject = getDeviceModel(userAgentArgs.SJFI, userAgentArgs.PCode);

            // Always yields a DeviceInfo310. A malformed User-Agent ends the call with the
            // ArgumentException thrown while parsing, so this method does not return null. A
            // missing ticket header leaves PrintJobTicket null, since NameValueCollection.Get
            // returns null for an absent key.
            DeviceInfo info = new DeviceInfo310(userAgentArgs, deviceModelObject, ewbRequestHeaders.Get(PRINT_JOB_TICKET_KEY));

            return info;
        }

        #endregion //外部メソッド

        #region 内部メソッド

        /// <summary>
        /// SJFI とプロダクトコードで DeviceModel を取得する。
        /// </summary>
        /// <param name="sjfi">SJFI。</param>
        /// <param name="pCode">プロダクトコード。</param>
        /// <returns>DeviceModel.DeviceModel オブジェクト。SJFI もプロダクトコード も存在しない場合には、先頭のデバイスのオブジェクトが返却される。</returns>
        internal static DeviceModel getDeviceModel(SJFI sjfi, string pCode)
        {
            // Searches in three passes, from strictest to loosest: product code and SJFI together,
            // then product code alone, then SJFI alone, with the first list entry as the last
            // resort. Example: the request has PCode "A" and SJFI 3.0.7; model X lists "A" with
            // 3.0.4 and model Y lists "B" with 3.0.7. Pass one finds nothing, and pass two returns
            // X before Y's SJFI match is ever tried.
            DeviceModelList deviceModelList = getDeviceModelList();

            foreach (DeviceModel dm in deviceModelList.DeviceModel)
            {
                // Each model's SJFI string is parsed anew on every lookup, so a malformed entry in
                // the list throws ArgumentException here.
                SJFI deviceSJFI = new SJFI(dm.SJFI);
                foreach (string deviceProductCode in dm.DeviceProductCodes)
                {
                    // Uses SJFI's overloaded ==, which compares the three version numbers rather
                    // than the text.
                    if ((deviceProductCode == pCode) && (deviceSJFI == sjfi))
                    {
                        return dm;
                    }
                }
            }

            foreach (DeviceModel dm in deviceModelList.DeviceModel)
            {
                foreach (string deviceProductCode in dm.DeviceProductCodes)
                {
                    if (deviceProductCode == pCode)
                    {
                        return dm;
                    }
                }
            }

            // Reached only when no product code matched. If the SJFI also matches nothing, the
            // fallback below takes entry 0, so the list must hold at least one model.
            foreach (DeviceModel dm in deviceModelList.DeviceModel)
            {
                SJFI deviceSJFI = new SJFI(dm.SJFI);
                if (deviceSJFI == sjfi)
                {
                    return dm;
                }
            }

            // 見つからない場合は１個目のデバイスを返却する。
            return deviceModelList.DeviceModel[0];
        }

        /// <summary>
        /// DeviceModelList オブジェクト読込。
        /// </summary>
        /// <returns>DeviceModelList。</returns>
        internal static DeviceModelList getDeviceModelList()
        {
            // Loaded lazily on the first call and cached in the static field. The resource string
            // is deserialized with the list's XML namespace as the default, so its elements must
            // be in that namespace to bind.
            if (deviceModelListObject == null)
            {
                using (StringReader fs = new StringReader(Resources.DeviceModelList_FX))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(DeviceModelList), DeviceListNameSpace);
                    deviceModelListObject = (DeviceModelList)xs.Deserialize(fs);
                }
            }

            return deviceModelListObject;
        }
        #endregion //内部メソッド
    }
}
