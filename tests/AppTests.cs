/*
 * Runs the application through the stub runtime and checks what it shows: the chart's first lines
 * and item labels, the retemplated axis labels, the date converter on its own, and the script line
 * written when a dispatched action throws. The expected item labels are read from the view model's
 * ChartData, so these checks do not fix the data's values. Show indents two spaces per tree level,
 * which is why the expected lines carry leading spaces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AxisXRetemplate_ManualSeriesMappings;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Xunit;

// One class: the tests share Application.Current and the dispatcher's queue.
public class AppTests
{
    [Fact]
    public void StartedAppShowsTheViewModelsValuesInTheChart()
    {
        App app = new App();
        app.Start();
        string[] lines = app.Show().Split('\n');
        Assert.Equal(new[] { "MainPage", "  Grid LayoutRoot", "    RadChart RadChart1", "      ChartArea", "        TextBlock Line Chart" }, lines.Take(5));
        IEnumerable<string> values = ((ExampleViewModel)app.RootVisual.DataContext).ChartData.Select(d => "        TextBlock " + d.LineValue);
        // Comparing Take(5) with every ChartData value passes only when the view model holds
        // exactly five items, and only if the item labels follow the legend label directly.
        Assert.Equal(values, lines.Skip(5).Take(5));
    }

    [Fact]
    public void AxisLabelsAreRetemplatedThroughDateConverter()
    {
        App app = new App();
        app.Start();
        IList<AxisLabel2D> labels = app.RootVisual.FindChildByType<HorizontalAxisLabels2D>().ChildrenOfType<AxisLabel2D>();
        // Five labels but two read Q3Y2011: Build keeps distinct categories, so these are two
        // different dates in the same third of 2011, which the converter names alike.
        Assert.Equal(new[] { "Q1Y2010", "Q2Y2010", "Q3Y2011", "Q3Y2011", "Q1Y2012" }, labels.Select(l => l.FindChildByType<TextBlock>().Text));
    }

    [Fact]
    public void DateConverterGroupsMonthsInThirdsAndConvertsBackOnlyDates()
    {
        DateConverter converter = new DateConverter();
        Func<DateTime, string, object> convert = (date, format) =>
            converter.Convert(new TickPoint { Value = date.ToOADate(), LabelFormat = format }, typeof(string), null, CultureInfo.InvariantCulture);
        // These four dates show the thirds splitting after April and after August: April 30 gives
        // Q1, May 1 and August 31 give Q2, and September 1 gives Q3.
        Assert.Equal("Q1Y2010", convert(new DateTime(2010, 4, 30), "CustomXFormat"));
        Assert.Equal("Q2Y2010", convert(new DateTime(2010, 5, 1), "CustomXFormat"));
        Assert.Equal("Q2Y2010", convert(new DateTime(2010, 8, 31), "CustomXFormat"));
        Assert.Equal("Q3Y2010", convert(new DateTime(2010, 9, 1), "CustomXFormat"));
        // With any other label format the tick value itself comes back as text; 1 January 2010 is
        // OLE Automation date 40179.
        Assert.Equal("40179", convert(new DateTime(2010, 1, 1), "OtherFormat"));
        // ConvertBack parses text into a DateTime; unparsable or empty text gives
        // DependencyProperty.UnsetValue.
        Assert.Equal(new DateTime(2010, 5, 1), converter.ConvertBack("2010-05-01", typeof(DateTime), null, CultureInfo.InvariantCulture));
        Assert.Same(DependencyProperty.UnsetValue, converter.ConvertBack("no date", typeof(DateTime), null, CultureInfo.InvariantCulture));
        Assert.Same(DependencyProperty.UnsetValue, converter.ConvertBack("", typeof(DateTime), null, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void UnhandledErrorIsReportedToThePageAsOneScriptLine()
    {
        App app = new App();
        // Queued before Start, so it runs during Start's drain of the dispatcher queue, after
        // Startup. The message holds quotes, a backslash and CRLF to test escaping.
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\r\ne"));
        StringWriter output = new StringWriter();
        // The stub's HtmlWindow.Eval writes the script to standard output, so redirecting it
        // captures the script.
        Console.SetOut(output);
        // Start returning without an exception shows that the application's UnhandledException
        // handler marks the error handled.
        app.Start();
        string script = output.ToString().TrimEnd('\n');
        // Double quotes turn into single quotes, the backslash is doubled and CRLF becomes a
        // literal \n, followed by the stack trace.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b' c\\\\d\\ne   at ", script);
        Assert.EndsWith("\");", script);
        Assert.DoesNotContain("\n", script);
    }
}
