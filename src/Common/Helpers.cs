/*
 * Converts between dates, numbers and strings using fixed cultures, and adds small time and path
 * utilities. Timestamps are written as yyyyMMdd-HH:mm:ss, with or without milliseconds, but
 * parsing accepts only the millisecond form. The numeric parsers swallow bad input and return a
 * default or zero instead of throwing. SafeXml.LoadDouble relies on StringToDouble when reading
 * settings.
 */
using System;
using System.Globalization;

namespace Common
{
    public static class Helpers
    {
        /// <summary>
        /// The English culture gives '.' as the decimal separator whatever the machine's regional
        /// settings are.
        /// </summary>
        private static CultureInfo culture = new CultureInfo("en");
        /// <summary>
        /// Russian culture is used only to get ',' as the decimal separator in
        /// DoubleToStringWithComma.
        /// </summary>
        private static CultureInfo ruCulture = new CultureInfo("ru");

        private static string TimeStampFormatString = "yyyyMMdd-HH:mm:ss";
        private static string TimeStampFormatStringfff = "yyyyMMdd-HH:mm:ss.fff";
        private static string TimeStampFormatStringDateNoSepatrators = "yyyyMMdd";

 
        public static string ToUTCTimestamp(DateTime time)
        {
            return time.ToString(TimeStampFormatString, culture);
        }

        public static string ToUTCTimestampfff(DateTime time)
        {
            return time.ToString(TimeStampFormatStringfff, culture);
        }
        
        public static string ToUTCDateNoSepatrators(DateTime time)
        {
            return time.ToString(TimeStampFormatStringDateNoSepatrators);
        }
        public static DateTime UTCTimestampToTime(string source)
        {
            DateTime result;
            // Only the millisecond format is accepted; if parsing fails, result stays
            // DateTime.MinValue and is returned without any error.
            DateTime.TryParseExact(source, TimeStampFormatStringfff,
                culture, DateTimeStyles.None, out result);
                
            return result;
        }

        public static double StringToDouble(string str, double defaultValue = 0)
        {
            // Commas become dots first, so both "3,5" and "3.5" parse as 3.5; the styles below
            // allow no thousands separators, so "1,234.5" turns into "1.234.5" and falls back to
            // defaultValue.
            str = str.Replace(',', '.');
            double result = 0;
            if (double.TryParse(str, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, culture, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static string DoubleToString(double value)
        {
            return value.ToString( culture.NumberFormat);
        }

        public static string DoubleToString(double value, int digits)
        {
            // The digit count becomes a fixed-point format, e.g. 1.5 with digits 2 uses "f2" and
            // gives "1.50".
            return value.ToString("f"+digits, culture.NumberFormat);
        }

        public static string DoubleToStringWithComma(double value, int digits)
        {
            return value.ToString("f" + digits, ruCulture.NumberFormat);
        }

        public static int StringToInt(string str)
        {
            int result = 0;
            // Any failure, including null, returns 0, which cannot be told apart from a real zero.
            if (Int32.TryParse(str, out result))
            {
                return result;
            }
            return 0;
        }

        public static long StringToLong(string str)
        {
            long result = 0;
            if (Int64.TryParse(str, out result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Milliseconds since lastTime; lastTime has to be a UTC time to match DateTime.UtcNow.
        /// </summary>
        public static double Elapsed(DateTime lastTime)
        {
            return (DateTime.UtcNow - lastTime).TotalMilliseconds;
        }

        public static string AssemblyVersion
        {
            get
            {
                return System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
        }

        public static int OwnerID = 13;
        public static int BriviNoProviderId = 8;
        /// <summary>
        /// Seconds since the start of a week, e.g. day 1, hour 2, minute 3 gives 86400 + 7200 + 180
        /// = 93780.
        /// </summary>
        public static int TimeValue(int day, int hour, int minute, int second=0)
        {
            return day * 24 * 60 * 60 + hour * 60 * 60 + minute * 60 + second;
        }

        public static int TimeValue(DateTime time)
        {
            // DayOfWeek counts Sunday as 0, so Sunday midnight is 0 and Saturday 23:59:59 is the
            // largest value, 604799.
            return TimeValue((int)time.DayOfWeek, time.Hour, time.Minute, time.Second);
        }

        public static string TimeSpanToString(TimeSpan value)
        {
            // The sign is added as a literal because custom TimeSpan formats drop it, e.g. minus
            // 90 seconds gives "-00:01:30.000"; only the hours component is shown, so whole days
            // are left out.
            var formatStr = ((value < TimeSpan.Zero) ? @"\-" : "") + @"hh\:mm\:ss\.fff";
            return value.ToString(formatStr);
        }

        public static string GetExecutingDirectory()
        {
            // Uses the assembly that contains this code, which need not be the entry assembly that
            // AssemblyVersion reads.
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
    }

}
