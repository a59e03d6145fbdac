using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
namespace CalleTro.LordaVex.SollaTo.View.Converters
{
    /// <summary>
    /// Shows a time of day as "HH:mm" and reads it back on 0001-01-01, the date the settings
    /// converter and DayPlanViewModel use for hours.
    /// </summary>
    public class TimeOfDayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("HH:mm", CultureInfo.InvariantCulture);
            return string.Empty;
        }

        /// <summary>
        /// Text that is not a time leaves the source as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime time;
            if (DateTime.TryParseExact(value as string, "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out time))
                return new DateTime(1, 1, 1, time.Hour, time.Minute, 0);
            return DependencyProperty.UnsetValue;
        }
    }
}
