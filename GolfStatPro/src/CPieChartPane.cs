using System;
using ZedGraph;
using System.Drawing;

namespace GolfStatPro
{
    /// <summary>
    /// A pie chart of CGraphData's labels and values: one labelled slice per label with a value
    /// above zero, in its colour.
    /// </summary>
    class CPieChartPane : GraphPane
    {
		public CPieChartPane() : base()
		{
		}

		public void LoadGraph(CGraphData data, ZedGraphControl zg)
		{
            Title.Text = data.Title;
            this.Fill = new Fill(Color.AliceBlue, Color.BlueViolet, 90F);
            this.Chart.Fill = new Fill(Color.White);
            this.Chart.Border.IsVisible = false;
            // A pie has no use for axes; without them a pie with no slices is left blank.
            XAxis.IsVisible = false;
            YAxis.IsVisible = false;
            for (int i = 0; i < data.labels.Length; i++)
            {
                // A zero slice would only put a stray label on the chart.
                if (data.values[i] > 0)
                {
                    PieItem slice = AddPieSlice(data.values[i], data.colours[i], 0, data.labels[i]);
                    slice.LabelType = PieLabelType.Name_Percent;
                }
            }
            Legend.IsVisible = true;
            // AxisChange must run after the slices are added, before Invalidate redraws the
            // control.
            zg.AxisChange();
            zg.Invalidate();
		}
    }
}
