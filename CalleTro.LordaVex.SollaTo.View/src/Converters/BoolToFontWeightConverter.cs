/*
 * Turns a boolean bound value into a font weight: bold for true, normal for false.
 */
using System;
using System.Windows;
using System.Windows.Data;
namespace CalleTro.LordaVex.SollaTo.View.Converters
{
    public class BoolToFontWeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast directly, so a null or non-boolean value throws.
            if ((bool)value)
                return FontWeights.Bold;
            else
                return FontWeights.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
