/*
 * Represents a three-part dotted firmware version and orders versions numerically. The constructor
 * keeps the original text and parses it into three integers. It rejects null, any number of parts
 * other than three, and any part that int.Parse refuses. CompareTo walks the parts from most to
 * least significant. Every comparison operator, Equals and GetHashCode are built on that order and
 * those numbers, so versions with different text but equal numbers act as one.
 */
using System;
using TalviTec.AIP.Lib.DevCapDB.Properties;

namespace TalviTec.AIP.Lib.DevCapDB
{
    /// <summary>
    /// SJFI クラス。sjfi の情報が含まれている。
    /// </summary>
    public class SJFI : IComparable<SJFI>
    {
        /// <summary>
        /// Exactly this many parts are accepted, which lets CompareTo index both arrays without a
        /// length check.
        /// </summary>
        private const int SJFI_VERSION_COUNT = 3;
        private const char SJFI_SEPARATOR = '.';
        /// <summary>
        /// Shared thresholds read by the feature flags of DeviceInfo310.
        /// </summary>
        public static readonly SJFI SJFI3_0_7 = new SJFI("3.0.7");
        public static readonly SJFI SJFI3_0_11 = new SJFI("3.0.11");

        private readonly string value;
        private readonly int[] versions;

        /// <summary>
        /// sjfi をパースして、バージョンを数値化する。
        /// </summary>
        /// <param name="sjfi">sjfi で含まれた値。</param>
        /// <returns>バージョンの値を含めた配列。</returns>
        private static int[] parse(string sjfi)
        {
            string[] strVersions = sjfi.Split(SJFI_SEPARATOR);

            if (strVersions.Length != SJFI_VERSION_COUNT)
            {
                // A '.' の区切りで、3 桁になる必要がある。
                throw new System.ArgumentException(Resources.InvalidSJFIString);
            }

            int[] intVersions = new int[strVersions.Length];
            try
            {
                for (int i = 0; i < strVersions.Length; i++)
                {
                    intVersions[i] = int.Parse(strVersions[i]);
                }
            }
            catch (Exception)
            {
                // B 数字に変換できないかあった場合
                throw new System.ArgumentException(Resources.InvalidSJFIString);
            }

            return intVersions;
        }

        #region IComparable<SJFI> メンバ

        public int CompareTo(SJFI sjfi)
        {
            // Against a null argument this instance is treated as the smaller one.
            if (ReferenceEquals(sjfi, null))
            {
                return -1;
            }

            // The first differing part decides the result. Example: 3.0.11 against 3.0.7 first
            // differs at index 2, and 11.CompareTo(7) is positive, so 3.0.11 is the later version.
            for (int i = 0; i < SJFI_VERSION_COUNT; i++)
            {
                if (versions[i] != sjfi.versions[i])
                {
                    return versions[i].CompareTo(sjfi.versions[i]);
                }
            }

            return 0;
        }

        #endregion //IComparable<SJFI> メンバ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="sjfi">sjfi で含まれた値。</param>
        public SJFI(string sjfi)
        {
            if (sjfi == null)
            {
                throw new System.ArgumentNullException("sjfi");
            }

            this.value = sjfi;
            this.versions = parse(sjfi);
        }

        /// <summary>
        /// 元のバージョン文字列を返す。
        /// </summary>
        public string Value
        {
            get { return value; }
        }

        // 比較演算子のオーバーライド
        public static bool operator ==(SJFI ver1, SJFI ver2)
        {
            // Two nulls are equal and a single null is unequal; otherwise the result follows
            // CompareTo.
            if (ReferenceEquals(ver1, null) && ReferenceEquals(ver2, null))
            {
                return true;
            }
            else if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return false;
            }

            if (ver1.CompareTo(ver2) != 0)
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(SJFI ver1, SJFI ver2)
        {
            if (ReferenceEquals(ver1, null) && ReferenceEquals(ver2, null))
            {
                return false;
            }
            else if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return true;
            }

            if (ver1.CompareTo(ver2) == 0)
            {
                return false;
            }

            return true;
        }

        public static bool operator <(SJFI ver1, SJFI ver2)
        {
            // Unlike <= and >=, strict ordering is false whenever either side is null, including
            // when both are.
            if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return false;
            }

            if (ver1.CompareTo(ver2) >= 0)
            {
                return false;
            }

            return true;
        }

        public static bool operator <=(SJFI ver1, SJFI ver2)
        {
            // Two nulls satisfy <= and >=, just as they satisfy ==, while a single null makes the
            // result false.
            if (ReferenceEquals(ver1, null) && ReferenceEquals(ver2, null))
            {
                return true;
            }
            else if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return false;
            }

            if (ver1.CompareTo(ver2) > 0)
            {
                return false;
            }

            return true;
        }

        public static bool operator >(SJFI ver1, SJFI ver2)
        {
            if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return false;
            }

            if (ver1.CompareTo(ver2) <= 0)
            {
                return false;
            }

            return true;
        }

        public static bool operator >=(SJFI ver1, SJFI ver2)
        {
            if (ReferenceEquals(ver1, null) && ReferenceEquals(ver2, null))
            {
                return true;
            }
            else if (ReferenceEquals(ver1, null) || ReferenceEquals(ver2, null))
            {
                return false;
            }

            if (ver1.CompareTo(ver2) < 0)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            // Defers to the overloaded ==, so any object that is not an SJFI, null included, is
            // unequal.
            return (obj is SJFI) && (this == (SJFI)obj);
        }

        /// <summary>
        /// Only the numbers are hashed, so equal versions with different text, such as "3.0.07" and
        /// "3.0.7", hash alike, as == holds for them.
        /// </summary>
        public override int GetHashCode()
        {
            // Example: for 3.0.7 the key goes 17, then 37×17+3 = 632, then 37×632+0 = 23384, then
            // 37×23384+7 = 865215.
            int hash_key = 17;

            foreach (int version in versions)
            {
                hash_key = (37 * hash_key) + version;
            }

            return hash_key;
        }
    }
}
