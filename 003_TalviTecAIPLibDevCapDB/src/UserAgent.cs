/*
 * Parses an EWB User-Agent string into device fields. The constructor first runs a set of
 * substring checks. It then splits the text at '(', taking the EWB version from before it and the
 * ';'-separated device parameters from after it. Finally it decodes DConf into two feature flags.
 * Any failed check, missing parameter, or unparsable SJFI or DConf ends construction with an
 * ArgumentException. An instance that exists therefore always has a product code, SJFI, IP address
 * and DConf set.
 */
using System;
using TalviTec.AIP.Lib.DevCapDB.Properties;

namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// ユーザーエージェントクラス。
    /// </summary>
    /// <remarks>
    /// 解析した Web ブラウザからのユーザエージェントが含まれる。
    /// ユーザエージェントのフォーマットは、
    /// 「FX-EWB/x.x.x.x(PCode:xxxx;JFI:x.x.x;IPAddr:xx.xx.xx.xx;DConf:x)...」
    /// になっている。
    /// </remarks>
    internal class UserAgent
    {
        private const char DEVICE_PARAMETER_SEPARATOR = ';';
        private const char DEVICE_PARAMETER_START = '(';
        private const char DEVICE_PARAMETER_END = ')';
        private const string EWB_VERSION_TITLE = "FX-EWB/";
        private const string PCODE_TITLE = "PCode:";
        private const string SJFI_TITLE = "JFI:";     // SJFI はサービス機能定義情報の略です。
        private const string IP_ADDRESS_TITLE = "IPAddr:";
        private const string DCONF_TITLE = "DConf:";

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="userAgentString">UserAgent の文字列値。</param>
        /// <exception cref="ArgumentException">
        /// オブジェクト初期化不成功の状態の時、例外が発生する。
        /// </exception>
        internal UserAgent(string userAgentString)
        {
            // The coarse check runs first and requires a '(', so the split in parseUserAgent
            // always has a second element to index.
            if (!checkUserAgent(userAgentString))
            {
                throw new System.ArgumentException(Resources.InvalidUserAgent);
            }

            parseUserAgent(userAgentString);
        }

        private SJFI sjfi;
        private string ewbVersion;
        private string pCode;
        private string ipAddress;
        private string dConf;
        private bool enableDownloadPrint;
        private bool dadfOption;

        internal SJFI SJFI
        {
            get { return sjfi; }
        }

        internal string EWBVersion
        {
            get { return ewbVersion; }
        }

        internal string PCode
        {
            get { return pCode; }
        }

        internal string IPAddress
        {
            get { return ipAddress; }
        }

        internal string DConf
        {
            get { return dConf; }
        }

        internal bool EnableDownloadPrint
        {
            get { return enableDownloadPrint; }
        }

        internal bool DADFOption
        {
            get { return dadfOption; }
        }

        /// <summary>
        /// UserAgent 文字列値の解析。
        /// </summary>
        /// <param name="userAgentString">UserAgent の文字列値。</param>
        /// <exception cref="ArgumentException">
        /// フォーマットが正しくないので、解析できない。
        /// </exception>
        private void parseUserAgent(string userAgentString)
        {
            // All spaces are removed first, so "PCode: 1234" still yields "1234", though spaces
            // inside values are lost as well.
            string userAgent = userAgentString.Replace(" ", null);
            string[] userAgentSplitString = userAgent.Split(DEVICE_PARAMETER_START);

            // ewb バージョンを取得する。
            string versionString = userAgentSplitString[0];
            // Removes the "FX-EWB/" prefix wherever it occurs; any other text before '(' stays in
            // the version string.
            this.ewbVersion = versionString.Replace(EWB_VERSION_TITLE, null);

            // デバイス・パラメータ文字列を split する。
            string deviceParameterStrings = userAgentSplitString[1];
            // Only the text between the first and second '(' is searched; with a single '(', that
            // is the rest of the string.
            parseDeviceParameterStrings(deviceParameterStrings.Split(DEVICE_PARAMETER_SEPARATOR));

            // DConf をパースする。
            parseDConf(this.dConf);
        }

        /// <summary>
        /// デバイス情報をパースして。
        /// </summary>
        /// <param name="deviceParameterStrings">デバイス情報。</param>
        private void parseDeviceParameterStrings(string[] deviceParameterStrings)
        {
            foreach (string deviceParamterString in deviceParameterStrings)
            {
                // Each segment is tested against every title, and a later segment with the same
                // title overwrites an earlier one. Titles are found with Contains and removed with
                // Replace, so any other text in the segment stays in the value.
                if (deviceParamterString.Contains(PCODE_TITLE))
                {
                    this.pCode = deviceParamterString.Replace(PCODE_TITLE, null);
                }

                if (deviceParamterString.Contains(SJFI_TITLE))
                {
                    // Parsing happens here, so a malformed JFI value throws ArgumentException from
                    // SJFI before the required-field check below.
                    this.sjfi = new SJFI(deviceParamterString.Replace(SJFI_TITLE, null));
                }

                if (deviceParamterString.Contains(IP_ADDRESS_TITLE))
                {
                    this.ipAddress = deviceParamterString.Replace(IP_ADDRESS_TITLE, null);
                }

                if (deviceParamterString.Contains(DCONF_TITLE))
                {
                    // The closing ')' is stripped from DConf because DConf is expected to be the
                    // last parameter before it.
                    this.dConf = deviceParamterString.Replace(DCONF_TITLE, null).Replace(DEVICE_PARAMETER_END.ToString(), null);
                }
            }

            // The earlier substring checks only ensure that each title occurs somewhere in the
            // whole string. This check confirms that all four parameters were actually assigned
            // from the parameter segments.
            if (pCode == null || sjfi == null || ipAddress == null || dConf == null)
            {
                // 必要なデバイス情報が不足する。例外を発生する。
                throw new System.ArgumentException(Resources.InvalidUserAgent);
            }
        }

        /// <summary>
        /// DConf 情報をパースして。
        /// </summary>
        /// <param name="dconfString">DConf の情報。</param>
        private void parseDConf(string dconfString)
        {
            // Bit masks on the decimal DConf value: 0x1 sets dadfOption and 0x20 sets
            // enableDownloadPrint. Example: DConf 33 (0x21) sets both, 32 sets only download
            // print, and 1 sets only the DADF option.
            int DirectPrintEnable = 0x00000001;
            int DownloadPrintEnable = 0x00000020;

            try
            {
                int dconfInt = int.Parse(dconfString);

                this.dadfOption = (dconfInt & DirectPrintEnable) == DirectPrintEnable;
                this. enableDownloadPrint = (dconfInt & DownloadPrintEnable) == DownloadPrintEnable;
            }
            catch (Exception)
            {
                // A DConf that int.Parse rejects, such as "0x21", becomes an ArgumentException
                // with the DConf message.
                throw new System.ArgumentException(Resources.InvalidDConfString);
            }
        }

        /// <summary>
        /// UserAgent 文字列値が正しいかどうを検査する。
        /// </summary>
        /// <param name="userAgentString">UserAgent の文字列値。</param>
        /// <returns>正しい時には true が返ってくる。正しくない時には、false。</returns>
        private bool checkUserAgent(string userAgentString)
        {
            if (!userAgentString.Contains(EWB_VERSION_TITLE))
            {
                return false;
            }

            if (!userAgentString.Contains(DEVICE_PARAMETER_START.ToString()))
            {
                return false;
            }

            // Requires at least three ';' in the whole string, enough to separate the four
            // parameters.
            if (userAgentString.Split(DEVICE_PARAMETER_SEPARATOR).Length < 4)
            {
                // 区切りの個数が足りない。
                return false;
            }

            if (!userAgentString.Contains(PCODE_TITLE))
            {
                return false;
            }

            if (!userAgentString.Contains(SJFI_TITLE))
            {
                return false;
            }

            if (!userAgentString.Contains(IP_ADDRESS_TITLE))
            {
                return false;
            }

            if (!userAgentString.Contains(DCONF_TITLE))
            {
                return false;
            }

            if (!userAgentString.Contains(DEVICE_PARAMETER_END.ToString()))
            {
                return false;
            }

            return true;
        }
    }
}
