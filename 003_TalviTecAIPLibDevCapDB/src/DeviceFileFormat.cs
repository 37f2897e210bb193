using System;
using TalviTec.AIP.Lib.DevModel;

namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// デバイスの出力フォーマット タイプ一覧。
    /// </summary>
    public class DeviceFileFormat
    {
        #region static メンバ

        /// <summary>
        /// 変換メソッド。
        /// Scan の Format から DeviceFileFormat を変換する。
        /// </summary>
        /// <param name="format">Scan の Format。</param>
        /// <returns>ファイルフォーマット。</returns>
        internal static DeviceFileFormat Convert(Format format)
        {
            // Format values map one to one onto the shared DeviceFileFormat instances, so callers
            // can compare the results with ==.
            if (format == Format.TiffFX)
            {
                return TIFF_FX;
            }
            else if (format == Format.Tiff_Multi)
            {
                return TIFF_Multi;
            }
            else if (format == Format.Tiff_Single)
            {
                return TIFF_Single;
            }
            else if (format == Format.JFIF)
            {
                return JFIF;
            }
            else if (format == Format.DocuWorks)
            {
                return DocuWorks;
            }
            else if (format == Format.PDF)
            {
                return PDF;
            }
            else if (format == Format.XPS)
            {
                return XPS;
            }

            // This is reached only by a Format value with no branch above.
            throw new System.InvalidProgramException();
        }

        #endregion // static メンバ

        #region static メンバの実装

        /// <summary>
        /// TIFF Multi フォーマット。
        /// </summary>
        public static readonly DeviceFileFormat TIFF_Multi = new DeviceFileFormat();

        /// <summary>
        /// TIFF Single ファイル。
        /// </summary>
        public static readonly DeviceFileFormat TIFF_Single = new DeviceFileFormat();

        /// <summary>
        /// TIFF FX プロファイル 1.0 フォーマット。
        /// </summary>
        public static readonly DeviceFileFormat TIFF_FX = new DeviceFileFormat();

        /// <summary>
        /// JFIF フォーマット。
        /// </summary>
        public static readonly DeviceFileFormat JFIF = new DeviceFileFormat();

        /// <summary>
        /// PDF フォーマット。
        /// </summary>
        public static readonly DeviceFileFormat PDF = new DeviceFileFormat();

        /// <summary>
        /// DocuWorks フォーマット。
        /// </summary>
        public static readonly DeviceFileFormat DocuWorks = new DeviceFileFormat();

        /// <summary>
        /// XPS フォーマット。
        /// </summary>
        public static readonly DeviceFileFormat XPS = new DeviceFileFormat();

        #endregion // static メンバの実装

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        private DeviceFileFormat()
        {
        }
    }
}
