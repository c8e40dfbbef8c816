/*
 * Converts between entity values and the text a page shows or posts, using the invariant culture
 * so results do not depend on the server's locale. The parsing methods use TryParse and fall back
 * to 0 or DateTime.MinValue for blank or unparsable text. The formatting methods turn
 * DateTime.MinValue back into "", so an empty date goes from text to value and back unchanged.
 */
using System;
using System.Globalization;

using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Conversions between the page's text and the entity's values (invariant culture).
    /// </summary>
    public class XConvert
    {
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        // a value as the page shows it: dates as yyyy-MM-dd, decimals without trailing zeros
        public string ToString(object objValue)
        {
            if (objValue is DateTime)
            {
                DateTime objDate = (DateTime)objValue;
                return objDate == DateTime.MinValue ? "" : objDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            if (objValue is decimal)
            {
                // The 28 optional digits cover a decimal's full scale, so nothing is rounded and
                // only trailing zeros are dropped. 12.500m gives "12.5" and 3m gives "3".
                return ((decimal)objValue).ToString("0.############################", CultureInfo.InvariantCulture);
            }
            // Any other value goes through Convert.ToString, and null gives "".
            return Convert.ToString(objValue, CultureInfo.InvariantCulture);
        }

        // blank or bad → 0
        public int ToInt(string cText)
        {
            int iValue;
            // TryParse leaves 0 in iValue on failure, so its bool result is not needed. An
            // overflowing "99999999999" also gives 0.
            int.TryParse(cText, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue);
            return iValue;
        }

        // blank or bad → 0
        public decimal ToDecimal(string cText)
        {
            decimal objValue;
            // NumberStyles.Number accepts thousands separators and a decimal point, so "1,234.5"
            // gives 1234.5. A comma used as a decimal separator is not accepted.
            decimal.TryParse(cText, NumberStyles.Number, CultureInfo.InvariantCulture, out objValue);
            return objValue;
        }

        // blank or bad → DateTime.MinValue
        public DateTime ToDateTime(string cText)
        {
            DateTime objValue;
            // On failure TryParse sets objValue to DateTime.MinValue, which ToString and
            // ToDateTimeString write back as "".
            DateTime.TryParse(cText, CultureInfo.InvariantCulture, DateTimeStyles.None, out objValue);
            return objValue;
        }

        // "yyyy-MM-dd HH:mm:ss", "" for DateTime.MinValue
        public string ToDateTimeString(DateTime objDate)
        {
            return objDate == DateTime.MinValue ? "" : objDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
