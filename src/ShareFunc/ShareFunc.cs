/*
 * Conversions between form or database text and typed values, counting years as ROC years
 * (Gregorian minus 1911), plus a required-field check that alerts through JavaScriptExt.
 */
using System;
using System.Globalization;
using MyLibrary;

namespace ShareFunc
{
    public static class DBConver
    {
        public static short ToShort(object value)
        {
            // Null, DBNull and blank text all give 0 instead of throwing.
            return value == null || value is DBNull || string.IsNullOrWhiteSpace(value.ToString()) ? (short)0 : Convert.ToInt16(value);
        }

        public static int ToInt(string text)
        {
            // Thousands separators and a sign are allowed, so "1,234" gives 1234. Decimals or
            // other text throw FormatException.
            return string.IsNullOrWhiteSpace(text) ? 0 : int.Parse(text.Trim(), NumberStyles.AllowThousands | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        public static DateTime? ToDate(string rocText)
        {
            if (string.IsNullOrWhiteSpace(rocText))
                return null;
            string[] parts = rocText.Trim().Split('/');
            if (parts.Length != 3)
                throw new FormatException("日期格式錯誤：" + rocText);
            // For example, "100/2/3" gives year 2011, month 2, day 3. A bad month or day throws
            // ArgumentOutOfRangeException, and non-numbers throw FormatException.
            return new DateTime(int.Parse(parts[0]) + 1911, int.Parse(parts[1]), int.Parse(parts[2]));
        }

        public static string ToRocDate(DateTime? date)
        {
            // The ROC year is padded to three digits, so 2011 gives "100". Null gives an empty
            // string.
            return date.HasValue ? (date.Value.Year - 1911).ToString("000") + date.Value.ToString("/MM/dd", CultureInfo.InvariantCulture) : "";
        }

        public static string ToMoney(int? money)
        {
            return money.HasValue ? money.Value.ToString("#,0", CultureInfo.InvariantCulture) : "";
        }

        public static DateTime ToYearEndDay(int rocYear)
        {
            return new DateTime(rocYear + 1911, 12, 31);
        }
    }

    public static class DataFunc
    {
        public static bool CheckValue(string value, string fieldName, string rule, string message)
        {
            // Only the rule "required" is checked; any other rule returns true.
            if (rule == "required" && string.IsNullOrWhiteSpace(value))
            {
                JavaScriptExt.Alert(string.IsNullOrEmpty(message) ? fieldName + "欄位必須填寫。" : message);
                return false;
            }
            return true;
        }
    }
}
