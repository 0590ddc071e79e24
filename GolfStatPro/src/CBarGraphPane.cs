using System;
using ZedGraph;
using System.Drawing;

namespace GolfStatPro
{
    /// <summary>
    /// A bar graph of CGraphData's labels and values: one bar per label, in its colour.
    /// </summary>
    class CBarGraphPane : GraphPane
    {
		public CBarGraphPane() : base()
		{
		}

		public void LoadGraph(CGraphData data, ZedGraphControl zg)
		{
            Title.Text = data.Title;
            XAxis.Title.Text = data.XAxisTitle;
            YAxis.Title.Text = data.YAxisTitle;
            this.Fill = new Fill(Color.AliceBlue, Color.BlueViolet, 90F);
            this.Chart.Fill = new Fill(Color.White, Color.LightGray, 90F);
            // Each label is its own bar item so that it takes its own colour. Its values are zero
            // except at its own position, and the items are stacked, so each position shows
            // exactly one full-width bar.
            for (int i = 0; i < data.labels.Length; i++)
            {
                double[] values = new double[data.labels.Length];
                values[i] = data.values[i];
                BarItem bar = AddBar(data.labels[i], null, values, data.colours[i]);
                bar.Bar.Fill = new Fill(data.colours[i]);
            }
            BarSettings.Type = BarType.Stack;
            // The legend names the bars; the X axis only places them, as there is no room to
            // label them all along it.
            XAxis.Type = AxisType.Text;
            XAxis.Scale.TextLabels = data.labels;
            XAxis.Scale.IsVisible = false;
            XAxis.MajorTic.IsAllTics = false;
            YAxis.Scale.Min = 0;
            if (data.Percentage == true)
            {
                YAxis.Scale.Format = "0'%'";
            }
            YAxis.MajorGrid.IsVisible = true;
            Legend.IsVisible = true;
            // AxisChange must run after the bars and scales are set, before Invalidate redraws
            // the control.
            zg.AxisChange();
            zg.Invalidate();
		}
    }
}
