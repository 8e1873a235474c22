// Stand-in for the charting controls, with only the members that the application calls. When the
// chart loads it reads its items through the series mappings into a legend label, item labels and
// one axis label per X category; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// When the chart is loaded, Build adds to the chart area one legend TextBlock per series
    /// mapping and, if item labels are shown, one TextBlock per item. It then adds one AxisLabel2D
    /// per distinct X category, with a TickPoint as its data context, and adds the area to the
    /// chart. The child helpers search Children lists depth-first.
    /// </summary>
    public class RadChart : Control
    {
        public RadChart()
        {
            Loaded += delegate { Build(); };
        }

        public ChartView DefaultView { get; } = new ChartView();
        public List<SeriesMapping> SeriesMappings { get; } = new List<SeriesMapping>();
        public IEnumerable ItemsSource { get; set; }

        void Build()
        {
            ChartArea area = DefaultView.ChartArea;
            List<object> categories = new List<object>();
            foreach (SeriesMapping mapping in SeriesMappings)
            {
                area.Add(new TextBlock { Text = mapping.LegendLabel });
                foreach (object item in ItemsSource)
                {
                    Dictionary<DataPointMember, object> point = mapping.ItemMappings.ToDictionary(
                        m => m.DataPointMember, m => item.GetType().GetProperty(m.FieldName).GetValue(item));
                    if (mapping.SeriesDefinition.ShowItemLabels)
                    {
                        area.Add(new TextBlock { Text = point[DataPointMember.YValue].ToString() });
                    }
                    categories.Add(point[DataPointMember.XCategory]);
                }
            }
            HorizontalAxisLabels2D labels = new HorizontalAxisLabels2D();
            foreach (object category in categories.Distinct())
            {
                TickPoint tick = new TickPoint
                {
                    Value = area.AxisX.IsDateTime ? ((DateTime)category).ToOADate() : Convert.ToDouble(category),
                    LabelFormat = area.AxisX.DefaultLabelFormat
                };
                AxisLabel2D label = new AxisLabel2D { DataContext = tick };
                label.Add(new TextBlock { Text = tick.Value.ToString() });
                labels.Add(label);
            }
            area.Add(labels);
            Add(area);
        }
    }

    public static class ChildrenExtensions
    {
        public static T FindChildByType<T>(this FrameworkElement element)
        {
            return Descendants(element).OfType<T>().FirstOrDefault();
        }

        public static IList<T> ChildrenOfType<T>(this FrameworkElement element)
        {
            return Descendants(element).OfType<T>().ToList();
        }

        static IEnumerable<FrameworkElement> Descendants(FrameworkElement element)
        {
            return element.Children.SelectMany(child => Descendants(child).Prepend(child));
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class ChartView
    {
        public ChartArea ChartArea { get; } = new ChartArea();
    }

    public class ChartArea : FrameworkElement
    {
        public AxisX AxisX { get; } = new AxisX();
    }

    public class AxisX
    {
        public bool IsDateTime { get; set; }
        public string DefaultLabelFormat { get; set; }
    }

    public class SeriesMapping
    {
        public string LegendLabel { get; set; }
        public LineSeriesDefinition SeriesDefinition { get; set; }
        public List<ItemMapping> ItemMappings { get; } = new List<ItemMapping>();
    }

    public class LineSeriesDefinition
    {
        public bool ShowItemLabels { get; set; }
        public bool ShowPointMarks { get; set; }
    }

    public enum DataPointMember
    {
        YValue,
        XCategory,
        LegendLabel
    }

    public class ItemMapping
    {
        public ItemMapping(string fieldName, DataPointMember dataPointMember)
        {
            FieldName = fieldName;
            DataPointMember = dataPointMember;
        }

        public string FieldName { get; }
        public DataPointMember DataPointMember { get; }
    }

    public class HorizontalAxisLabels2D : FrameworkElement
    {
    }

    public class AxisLabel2D : Control
    {
    }

    public class TickPoint
    {
        public double Value { get; set; }
        public string LabelFormat { get; set; }
    }
}
