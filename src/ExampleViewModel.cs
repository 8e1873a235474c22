/*
 * Builds the chart's sample data: five MyData records with random line values, fixed dates from
 * 2010 to 2012 and random three-letter names, exposed through ChartData for binding.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AxisXRetemplate_ManualSeriesMappings
{
    public class ExampleViewModel
    {
        private List<MyData> _chartData;
        public List<MyData> ChartData 
        { get { return _chartData; } 
            set { _chartData = value; }
        }

        /// <summary>
        /// Letters are picked with r.Next(0, letters.Length), so each index falls in 0–25 because
        /// the upper bound is exclusive.
        /// </summary>
        private string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// A single Random instance supplies every value and letter in the constructor.
        /// </summary>
        Random r = new Random();

        public ExampleViewModel()
        {
            //We generate some random data for purpose of showing how to use manual series mappings
            //This method can be used with bar as well as with line series. 
            ChartData = new List<MyData>();
            // Each record uses the three-argument MyData constructor, so BarValue and
            // BarCompanyName keep their defaults of 0 and null. r.Next(0, 100) gives 0–99. The
            // dates 1 Jan, 1 May, 1 Sep and 1 Dec fall in DateConverter's Q1, Q2, Q3 and Q3
            // buckets.
            ChartData.Add(new MyData(r.Next(0, 100), new DateTime(2010, 1, 1), String.Format("{0}{1}{2}", letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)])));
            ChartData.Add(new MyData(r.Next(0, 100), new DateTime(2010, 5, 1), String.Format("{0}{1}{2}", letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)])));
            ChartData.Add(new MyData(r.Next(0, 100), new DateTime(2011, 9, 1), String.Format("{0}{1}{2}", letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)])));
            ChartData.Add(new MyData(r.Next(0, 100), new DateTime(2011, 12, 1), String.Format("{0}{1}{2}", letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)])));
            ChartData.Add(new MyData(r.Next(0, 100), new DateTime(2012, 1, 1), String.Format("{0}{1}{2}", letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)], letters[r.Next(0, letters.Length)])));			      
        }
    }

}
