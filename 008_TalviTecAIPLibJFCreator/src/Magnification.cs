/*
 * A scan magnification, either Auto or a percentage from 25 to 400 with at most one decimal place,
 * stored as the string that ToString returns.
 */
using System;
using TalviTec.AIP.Lib.JFCreator.Properties;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// 拡大率指定を提供する。
    /// </summary>
    public class Magnification
    {
        /// <summary>
        /// Built through the string constructor, so it bypasses the range and format check in
        /// parse.
        /// </summary>
        public static readonly Magnification Auto = new Magnification("Auto");

        private string value;

        private Magnification(string value)
        {
            this.value = value;
        }

        private Magnification(double value)
        {
            this.value = parse(value);
        }

        /// <summary>
        /// The only public way to create a numeric magnification; an out-of-range or over-precise
        /// value throws ArgumentException from parse.
        /// </summary>
        public static Magnification ToObject(double value)
        {
            return new Magnification(value);
        }

        private static string parse(double value)
        {
            // Written with the invariant culture, so the decimal separator is always ".".
            string strValue = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            int MinRange = 25;
            int MaxRange = 400;

            // NaN fails both comparisons and takes the else branch, as do 24.9 and 400.1.
            if (MinRange <= value && value <= MaxRange)
            {
                // Allows at most one digit after the point. 150.5 gives "150.5" (length 5, point
                // at index 3, 5 − 3 = 2) and passes; 150.25 gives 6 − 3 = 3 and throws; 100 has no
                // point and passes.
                if (strValue.Contains(".") && strValue.Length - strValue.IndexOf(".") != 2)
                {
                    throw new System.ArgumentException(Resources.UnsupportMagnificationRange);
                }
                else
                {
                    return strValue;
                }
            }
            else
            {
                throw new System.ArgumentException(Resources.UnsupportMagnificationRange);
            }
        }

        /// <summary>
        /// 文字列表現を取得する。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return value;
        }
    }
}
