/*
 * Converts between bool and Visibility for binding, with the converter parameter acting as an
 * inversion flag: both directions XOR the value with the parsed parameter, which parseBoolean and
 * IsNumeric produce.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;


namespace Zaltetia.CRM.SynchronizeRecipients
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A null parameter gives false, so there is no inversion; numeric text counts as
                // true unless zero. Example: value true with parameter "1" gives true ^ true =
                // false, so Collapsed.
                bool bParam = parseBoolean(parameter);
                // The value must be a bool; null or any other type makes this cast throw.
                bool bLocal = bParam ^ (bool)value;
                return bLocal ? Visibility.Visible : Visibility.Collapsed;
            }

            object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                bool bParam = parseBoolean(parameter);
                // Collapsed and any value other than Visible read as false before the parameter is
                // applied.
                bool bLocal = (Visibility)value == Visibility.Visible;
                return bParam ^ bLocal;
            }

            #endregion
            #region helper-functions
            public static bool parseBoolean(object value)
            {
                if (value == null) return false;
                if (IsNumeric(value)) return Convert.ToDouble(value) != 0;

                // Non-numeric text must read "true" or "false" in any letter case, or
                // Convert.ToBoolean throws FormatException.
                return Convert.ToBoolean(value);
            }


            public static bool IsNumeric(object expression)
            {
                bool bReturn;

                double dReturn;
                // NumberStyles.Any with the invariant culture also accepts signs, thousands
                // separators and exponents.
                bReturn = double.TryParse(
                    Convert.ToString(expression),
                    NumberStyles.Any,
                    NumberFormatInfo.InvariantInfo,
                    out dReturn);

                return bReturn;
            }
            #endregion
    }
}
