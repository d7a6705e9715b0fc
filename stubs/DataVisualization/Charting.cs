// Stand-in for System.Windows.Controls.DataVisualization.Toolkit (the WPF Toolkit's chart renderer,
// which no registry serves here). It keeps the series and axes that the screens set and draws no plot.
using System.Collections;
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AxisOrientation { None, X, Y }

    public enum AxisLocation { Auto, Left, Top, Right, Bottom }

    /// <summary>
    /// LegendTitle is only stored. The toolkit's Chart shows it over a legend of series titles,
    /// which this stub never builds.
    /// </summary>
    public class Chart : Control
    {
        public Collection<Series> Series { get; } = new Collection<Series>();
        public object LegendTitle { get; set; }
    }

    public abstract class Series : Control
    {
        public object Title { get; set; }
    }

    public abstract class DataPointSeries : Series
    {
        public string DependentValuePath { get; set; }
        public string IndependentValuePath { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public LinearAxis IndependentAxis { get; set; }
        public LinearAxis DependentRangeAxis { get; set; }
    }

    public class ScatterSeries : DataPointSeries { }

    public class LineSeries : DataPointSeries { }

    public class LinearAxis : Control
    {
        public AxisOrientation Orientation { get; set; }
        public AxisLocation Location { get; set; }
        public object Title { get; set; }
        public bool ShowGridLines { get; set; }
        public double? Minimum { get; set; }
        public double? Maximum { get; set; }
        public double? Interval { get; set; }
    }
}
