/*
 * Plain data holders with no behaviour, where a chart holds a list of series and each series holds
 * its dated points; the constructors start lists empty and strings blank so callers can add to
 * them without null checks.
 */
using System;
using System.Collections.Generic;

namespace BBPModelShared
{
    public class BankHistory
    {
        public int Sequence { get; set; }
        public double Balance { get; set; }
        public DateTime AsOf { get; set; }
    }

    public class BBPResult
    {
        public BBPResult()
        {
            // A new result reports failure until a caller sets Success to true.
            this.Success = false;
            this.Error = string.Empty;
        }

        public bool Success { get; set; }
        public string? Error { get; set; }
    }

    public class ChartPoint
    {
        public DateTime EventDate { get; set; }
        public double XValue { get; set; }
        public double YValue { get; set;}
    }

    public class ChartData
    {
        public ChartData()
        {
            this.ChartPoints = new List<ChartPoint>();
            this.SeriesName = string.Empty;
        }

        public List<ChartPoint> ChartPoints { get; set; }
        public string? SeriesColor { get; set; }
        public int BorderWidth { get; set; }
        public string SeriesName { get; set; }
    }

    public class BBPChart
    {
        public BBPChart()
        {
            this.ChartData = new List<ChartData>();
            this.ChartName = string.Empty;
            this.Base64Image = string.Empty;
        }

        /// <summary>
        /// Starts empty rather than null, so a chart with no rendered image carries an empty
        /// string.
        /// </summary>
        public string? Base64Image { get; set; }
        public string? ChartName { get; set; }
        public List<ChartData> ChartData { get; set; }
    }
}
