/*
 * Treats whitespace-only strings, DateTime.MinValue and decimal zero as empty. These match the
 * values XConvert returns for blank or unparsable text.
 */
using System;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Emptiness checks: blank string, DateTime.MinValue, decimal 0.
    /// </summary>
    public static class Util
    {
        public static bool IsNullOrEmpty(string cText)
        {
            return string.IsNullOrWhiteSpace(cText);
        }

        public static bool IsNullOrEmpty(DateTime objDate)
        {
            return objDate == DateTime.MinValue;
        }

        public static bool IsNullOrEmpty(decimal objDecimal)
        {
            return objDecimal == 0;
        }
    }
}
