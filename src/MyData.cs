/*
 * Plain record for one chart point. It holds a bar value and a line value with their company
 * names, plus a shared date. Values are set through either constructor and read or changed through
 * the properties.
 */
using System;

namespace AxisXRetemplate_ManualSeriesMappings
{
    public class MyData
    {
        private double _barValue;
        private double _lineValue;
        private string _barCompanyName;
        private string _lineCompanyName;
        private DateTime _date;

        public double BarValue
        {
            get { return _barValue; }
            set { _barValue = value; }
        }

        public double LineValue
        {
            get { return _lineValue; }
            set { _lineValue = value; }
        }

        public string BarCompanyName
        {
            get { return _barCompanyName; }
            set { _barCompanyName = value; }
        }

        public string LineCompanyName
        {
            get { return _lineCompanyName; }
            set { _lineCompanyName = value; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Full constructor covering both series. The date argument comes before the two names,
        /// unlike the field order.
        /// </summary>
        public MyData(double barValue, double lineValue, DateTime date, string barCompanyName, string lineCompanyName)
        {
            _barValue = barValue;
            _lineValue = lineValue;
            _date = date;
            _barCompanyName = barCompanyName;
            _lineCompanyName = lineCompanyName;
        }

        /// <summary>
        /// Line-only constructor: BarValue stays 0 and BarCompanyName stays null.
        /// </summary>
        public MyData(double lineValue, DateTime date, string lineCompanyName)
        {
            _lineValue = lineValue;
            _date = date;
            _lineCompanyName = lineCompanyName;
        }
    }
}
