/*
 * Reads and writes typed values as XML elements and attributes; when a node is missing or its text
 * does not parse, the readers return a default supplied by the caller. Writers and readers share
 * one English culture, so numbers use '.' and dates use that culture's general pattern, and both
 * round-trip. Booleans are stored as "1" or "0"; LoadBool treats only the integer 1 as true, while
 * AttributeBool also accepts "true". Dates go through TimeToSQLStr and TimeFromSQLStr, and
 * LoadDouble hands its text to Helpers.StringToDouble.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using System.Windows.Media;

namespace Common
{
    public static class SafeXml
    {
        /// <summary>
        /// Backing field for the culture; the property below creates it on first access.
        /// </summary>
        private static CultureInfo _culture;

        private static CultureInfo culture
        {
            get
            {
                if (_culture == null)
                {
                    _culture = new CultureInfo("en");
                }
                return _culture;
            }
        }

        internal static XElement ToXml(string name, string value)
        {
            return new XElement(name, value);
        }

        internal static XElement ToXml(string name, Int32 value)
        {
            return new XElement(name, value);
        }

        internal static XElement ToXml(string name, Int64 value)
        {
            return new XElement(name, value);
        }

        internal static XElement ToXml(string name, double value)
        {
            // Formatted with the English culture, so the stored text uses '.' as the decimal
            // point.
            return new XElement(name, DoubleToXmlStr(value));
        }

        public static XElement ToXml(string name, bool value)
        {
            return new XElement(name, BoolToXmlStr(value));
        }

        public static XElement ToXml(string name, DateTime value)
        {
            // Written in the English culture's general date pattern, which TimeFromSQLStr parses
            // back.
            return new XElement(name, TimeToSQLStr(value));
        }

        public static XElement ToXml(string name, Color value)
        {
            // Color.ToString gives a hex form such as "#AARRGGBB", which ColorConverter in
            // LoadColor reads back.
            return new XElement(name, value.ToString());
        }

       

        public static string DoubleToXmlStr(double value)
        {
            return value.ToString(culture.NumberFormat);
        }

        public static string BoolToXmlStr(bool value)
        {
            if (value)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        public static bool LoadBool(XElement root, string name, bool defaultValue)
        {
            if (root == null) return defaultValue;
            var element = root.Element(name);
            if (element == null) return defaultValue;
            try
            {
                // Any integer other than 1, e.g. "0" or "2", gives false; non-numeric text throws,
                // and the catch returns defaultValue.
                if (int.Parse(element.Value) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return defaultValue;
            }
        }

        public static Color LoadColor(XElement root, string name, Color defaultValue)
        {
            if (root == null) return defaultValue;
            var element = root.Element(name);
            if (element == null) return defaultValue;
            try
            {
                // Accepts whatever ColorConverter understands, such as named colors or hex
                // strings; text it cannot parse throws, and the catch returns the default.
                return (Color)ColorConverter.ConvertFromString(element.Value);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static string LoadString(XElement root, string name, string defaultValue)
        {
            if (root == null) return defaultValue;
            var element = root.Element(name);
            if (element == null) return defaultValue;
            // An empty element returns an empty string, not the default.
            return element.Value;
        }

        public static Int32 LoadInt(XElement root, string name, Int32 defaultValue)
        {
            if (root == null) return defaultValue;
            var element = root.Element(name);
            if (element == null) return defaultValue;
            int result;
            // Text that is not an integer, such as "1.5", returns defaultValue.
            return int.TryParse(element.Value, out result) ? result : defaultValue;
        }

        public static double LoadDouble(XElement root, string name, double defaultValue)
        {
            if (root == null) return defaultValue;
            var element = root.Element(name);
            if (element == null) return defaultValue;
            
            // Both comma and dot decimal separators are accepted here.
            return Common.Helpers.StringToDouble(element.Value, defaultValue);
        }

        public static DateTime LoadDateTime(XElement root, string name, DateTime defaultValue)
        {
            if (root == null) return defaultValue;
            var element = root.Element(name);
            if (element == null) return defaultValue;
            try
            {
                // If the stored date text cannot be parsed, the catch returns defaultValue.
                return TimeFromSQLStr(element.Value);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static double AttributeDouble(XElement element, string attrName, double defaultValue)
        {
            if (element == null) return defaultValue;
            try
            {
                // For a missing attribute Attribute returns null, so .Value throws and the catch
                // returns defaultValue.
                var value = element.Attribute(attrName).Value;
                // Parsing is strict with '.' as the decimal point, so "3,5" fails here and gives
                // defaultValue, unlike LoadDouble.
                return Double.Parse(value, culture.NumberFormat);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static Int32 AttributeInt(XElement element, string attrName, Int32 defaultValue)
        {
            if (element == null) return defaultValue;
            try
            {
                var value = element.Attribute(attrName).Value;
                return Int32.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static DateTime AttributeDateTime(XElement element, string attrName, DateTime defaultValue)
        {
            if (element == null) return defaultValue;
            try
            {
                return TimeFromSQLStr(element.Attribute(attrName).Value);
            }
            catch { }
            return defaultValue;
        }

        /// <summary>
        /// Nullable form: null means the element, the attribute or the date text was unusable.
        /// </summary>
        public static DateTime? AttributeDateTime(XElement element, string attrName)
        {
            if (element == null) return null;
            try
            {
                return TimeFromSQLStr(element.Attribute(attrName).Value);
            }
            catch { }
            return null;
        }

        public static bool AttributeBool(XElement element, string attrName, bool defaultValue)
        {
            // The default travels through as "True" or "False", so a missing attribute still maps
            // back to defaultValue through the checks below.
            var val = AttributeString(element, attrName, defaultValue.ToString());
            if (string.IsNullOrWhiteSpace(val)) return defaultValue;
            // "true" in any letter case, or any text that parses to the integer 1, is true;
            // everything else, "false" and "0" included, is false.
            if (val.ToLower() == "true") return true;
            if (Common.Helpers.StringToInt(val) == 1) return true;
            return false;
        }

        public static string AttributeString(XElement element, string attrName, string defaultValue)
        {
            if (element == null) return defaultValue;
            try
            {
                // An empty attribute returns an empty string rather than the default.
                return element.Attribute(attrName).Value;
            }
            catch { }
            return defaultValue;
        }

        public static String TimeToSQLStr(DateTime p_time)
        {
            return p_time.ToString(culture.DateTimeFormat);
        }

        public static DateTime TimeFromSQLStr(string strValue)
        {
            // A null string yields the current UTC time instead of an error.
            if (strValue == null) return DateTime.UtcNow;
            // Throws on text it cannot parse; the Load and Attribute readers above catch that and
            // return their default.
            return DateTime.Parse(strValue, culture.DateTimeFormat, DateTimeStyles.None);
        }
    }
}
