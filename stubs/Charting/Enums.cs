// Stands in for the enumerations of System.Windows.Forms.DataVisualization.Charting (the Chart control's
// library), with the values the program uses and each property's default.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Y axis a series is drawn against</summary>
    public enum AxisType
    {
        Primary,
        Secondary
    }

    /// <summary>Line style</summary>
    public enum ChartDashStyle
    {
        NotSet,
        Dash,
        Dot,
        Solid
    }

    /// <summary>Type of the X or Y values (DateTime and Time label the X axis with dates)</summary>
    public enum ChartValueType
    {
        Auto,
        Double,
        String,
        DateTime,
        Time
    }

    /// <summary>Unit of an interval (Auto: axis values)</summary>
    public enum DateTimeIntervalType
    {
        Auto,
        Seconds,
        Minutes
    }

    /// <summary>Side a title or legend is placed on</summary>
    public enum Docking
    {
        Top,
        Right,
        Left
    }

    /// <summary>Symbol of a legend item</summary>
    public enum LegendImageStyle
    {
        Rectangle,
        Line
    }

    /// <summary>Marker drawn on a line's points</summary>
    public enum MarkerStyle
    {
        None,
        Circle
    }

    /// <summary>Buttons of an axis scroll bar</summary>
    public enum ScrollBarButtonStyles
    {
        None,
        SmallScroll
    }

    /// <summary>Chart type of a series</summary>
    public enum SeriesChartType
    {
        Column,
        StackedColumn,
        Line
    }

    /// <summary>Orientation of a title's text</summary>
    public enum TextOrientation
    {
        Auto,
        Rotated90
    }
}
