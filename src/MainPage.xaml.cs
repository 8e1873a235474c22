/*
 * Sets up the page's chart in code. It creates the view model as DataContext and maps its
 * LineValue, LineCompanyName and Date members onto a line series. It marks the X axis as
 * date-based with the "CustomXFormat" label format that DateConverter checks for, then binds
 * ChartData as the source. Once the chart area loads, each horizontal axis label gets the page's
 * AxisLabelStyle resource.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace AxisXRetemplate_ManualSeriesMappings
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            RadChart1.DefaultView.ChartArea.Loaded += new RoutedEventHandler(ChartArea_Loaded);
            ExampleViewModel vm = new ExampleViewModel();

            this.DataContext = vm;

            SeriesMapping mapping1 = new SeriesMapping();
            mapping1.LegendLabel = "Line Chart";
            mapping1.SeriesDefinition = new LineSeriesDefinition() { ShowItemLabels = true, ShowPointMarks = true };
            mapping1.ItemMappings.Add(new ItemMapping("LineValue", DataPointMember.YValue));
            mapping1.ItemMappings.Add(new ItemMapping("LineCompanyName", DataPointMember.LegendLabel));
            // Date feeds each point's X category; the axis is marked as date-based further down.
            mapping1.ItemMappings.Add(new ItemMapping("Date", DataPointMember.XCategory));
            RadChart1.SeriesMappings.Add(mapping1);
            
            RadChart1.DefaultView.ChartArea.AxisX.IsDateTime = true;
            RadChart1.DefaultView.ChartArea.AxisX.DefaultLabelFormat = "CustomXFormat";
            RadChart1.ItemsSource = vm.ChartData;

        }

        void ChartArea_Loaded(object sender, RoutedEventArgs e)
        {
            ChartArea chartArea = sender as ChartArea;
            // Labels are found by walking the loaded visual tree, so only those present when
            // Loaded fires receive the style.
            HorizontalAxisLabels2D labelPresenter = chartArea.FindChildByType<HorizontalAxisLabels2D>();
            IList<AxisLabel2D> labels = labelPresenter.ChildrenOfType<AxisLabel2D>();

            Style labelStyle = this.Resources["AxisLabelStyle"] as Style;
            foreach (AxisLabel2D label in labels)
            {
                label.Style = labelStyle;
            }
        }
    }
}
