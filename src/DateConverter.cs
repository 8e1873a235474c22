/*
 * Turns chart X-axis tick values into label text. When the tick's format is "CustomXFormat", the
 * value is read as an OLE Automation date and named by four-month period and year. Any other
 * format falls back to the plain number text. ConvertBack parses a string into a date.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls.Charting;

namespace AxisXRetemplate_ManualSeriesMappings
{
    public class DateConverter : IValueConverter
    {
        /// <summary>
        /// Holds the result between calls; every branch of Convert assigns it before it is
        /// returned, since the switch covers all twelve months.
        /// </summary>
        string returnValue;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TickPoint point = value as TickPoint;
            if (point.LabelFormat == "CustomXFormat")
            {
                // For example, 1 May 2010 gives month 5, which lands in the 5–8 case and yields
                // "Q2Y2010".
                DateTime dt = DateTime.FromOADate(point.Value);
                switch (dt.Month)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        returnValue = "Q1Y" + dt.ToString("yyyy");
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        returnValue = "Q2Y" + dt.ToString("yyyy");
                        break;
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                        returnValue = "Q3Y" + dt.ToString("yyyy");
                        break;
                }
            }
            else
            {
                returnValue = point.Value.ToString();
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value as string;
            DateTime dt;
            if (DateTime.TryParse(str, out dt))
            {
                return dt;
            }
            // Null or unparseable input produces UnsetValue instead of a date.
            return DependencyProperty.UnsetValue;
        }
    }
}
