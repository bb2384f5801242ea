/*
 * Formats a semicolon-separated string for display, putting the current culture's list separator
 * and a space between items. Null, empty and non-string values become an empty string, and
 * converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace VelteRel
{
    public class DataFilesFormatConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uses CurrentCulture, not the culture argument. With a comma separator, "a.shp;b.dbf"
            // becomes "a.shp, b.dbf".
            string replaceString = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ";
            if (value == null)
            {
                return "";
            }
            if (value is string)
            {
                if (String.IsNullOrEmpty(value as string))
                {
                    return "";
                }
                return value.ToString().Replace(";", replaceString);
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
