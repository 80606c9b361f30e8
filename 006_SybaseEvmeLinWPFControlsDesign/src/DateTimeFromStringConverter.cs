/*
 * Shows a DateTime as text with microsecond precision and an AM/PM marker, and turns edited text
 * back into a DateTime. ConvertBack takes the date part from parsing the value's text. It keeps
 * the time of day from the incoming value when that value is already a DateTime. A parse failure
 * raises the shared date-format error box and cancels the update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class DateTimeFromStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a DateTime. The fixed pattern uses a 12-hour clock, so a time of
            // 14:05 is shown as 02:05:00.000000 PM.
            return ((DateTime)value).ToString("M/dd/yyyy hh:mm:ss.ffffff tt");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                DateTime? time;
                time = null;

                try
                {
                    // This unboxing succeeds only when the value is a boxed DateTime; for a string
                    // it throws and time stays null.
                    time = new Nullable<DateTime>((DateTime)value);
                }
                catch (Exception) { }

                //parse back to date/time
                string sDt = value.ToString();
                try
                {
                    DateTime dtNew = DateTime.Parse(sDt);
                    // Rebuilds the date at midnight, so only the day, month and year come from the
                    // parsed text.
                    DateTime retdt = new DateTime(dtNew.Year, dtNew.Month, dtNew.Day);

                    if (time.HasValue)
                        retdt = retdt.Add(time.GetValueOrDefault().TimeOfDay);
                    else
                        retdt = retdt.Add(dtNew.TimeOfDay);

                    return retdt;
                }
                catch (Exception)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.DateFormatErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.DateFormatErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    // Binding.DoNothing leaves the source property unchanged.
                    return Binding.DoNothing;
                }
            }
            // A null value stores the current date and time.
            return DateTime.Now;
        }

        #endregion
    }
}
