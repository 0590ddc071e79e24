/*
 * Draws a ZedGraph line chart from CGraphData, with one curve per data item. The x values are
 * either plain numbers or dates. LoadGraph sets the titles and gradient fills, builds each curve's
 * points, picks its colour from a fixed palette, then sets the axis scales. It finishes by asking
 * the control to recompute its axes and repaint.
 */
using System;
using ZedGraph;
using System.Drawing;

namespace GolfStatPro
{
    class CLineGraphPane : GraphPane
    {
        /// <summary>
        /// There are fourteen colours, used in order by LoadGraph; after the last one it starts
        /// again at Red.
        /// </summary>
        private Color[] lineColours = { Color.Red, Color.Blue, Color.Green, 
                                        Color.Yellow, Color.Black, Color.Purple,
                                        Color.Orange, Color.Olive, Color.SaddleBrown, 
                                        Color.MidnightBlue, Color.Maroon, Color.LightSlateGray, 
                                        Color.Gold, Color.Fuchsia };

		public CLineGraphPane() : base()
		{
		}

		public void LoadGraph(CGraphData data, ZedGraphControl zg)
		{
            Title.Text = data.Title;
            XAxis.Title.Text = data.XAxisTitle;
            YAxis.Title.Text = data.YAxisTitle;
            this.Fill = new Fill(Color.AliceBlue, Color.BlueViolet, 90F);
            this.Chart.Fill = new Fill(Color.AliceBlue, Color.BlueViolet, 90F);
            int lineCount = 0;
            foreach (CGraphDataItem item in data.dataItemList)
            {
                String title = item.ItemName;
                PointPairList list = new PointPairList();
                if (data.UseDates == true)
                {
                    // Tick 0 is the starting "previous date", so the first point is kept unless
                    // its date is exactly that value.
                    DateTime lastDate = new DateTime(0);
                    for (int i = 0; i < item.valuesXList.Count; i++)
                    {
                        DateTime thisDate = (DateTime)item.datesXList[i];
                        // Only a point whose date differs from the one just before it is kept. Of
                        // a run of equal consecutive dates, only the first y value is plotted;
                        // equal dates that are not adjacent are still both added.
                        if (thisDate != lastDate)
                        {
                            // Only year, month and day go into the XDate, so any time of day is
                            // dropped.
                            double date = new XDate(thisDate.Year, thisDate.Month, thisDate.Day);
                            double value = (double)item.valuesYList[i];
                            list.Add(date, value);
                            lastDate = thisDate;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < item.valuesXList.Count; i++)
                    {
                        double xValue = (double)item.valuesXList[i];
                        double yValue = (double)item.valuesYList[i];
                        list.Add(xValue, yValue);
                    }
                }
                // The curve gets the colour at the current palette index before the index moves
                // on.
                LineItem myCurve = AddCurve(title, list, lineColours[lineCount]);
                myCurve.Symbol.Type = SymbolType.Circle;
                myCurve.Symbol.Fill = new Fill(Color.White);
                // Wraps the index: the 14th series uses index 13, so the 15th goes back to index
                // 0, which is Red.
                if (lineCount == lineColours.GetLength(0) - 1)
                {
                    lineCount = 0;
                }
                else
                {
                    lineCount++;
                }
            }
            if (data.UseDates == true)
            {
                XAxis.Type = ZedGraph.AxisType.Date;
                XAxis.Title.Text = "Date";
                // The x range is set only when both bounds are given; otherwise ZedGraph's own
                // scaling stays in force.
                if (data.XScaleStart != null && data.XScaleEnd != null)
                {
                    XAxis.Scale.Min = new XDate((DateTime)data.XScaleStart);
                    XAxis.Scale.Max = new XDate((DateTime)data.XScaleEnd);
                }
            }
            YAxis.MajorGrid.IsZeroLine = false;
            YAxis.Scale.Min = (double)data.YScaleStart;
            YAxis.Scale.Max = (double)data.YScaleEnd;
            YAxis.MajorGrid.IsVisible = true;
            YAxis.MinorGrid.IsVisible = true;
            // A legend appears only when two or more series could be confused.
            Legend.IsVisible = data.dataItemList.Count > 1;
            // AxisChange recalculates the scales from the new curves, and Invalidate then makes
            // the control repaint with them.
            zg.AxisChange();
            zg.Invalidate();
		}
    }
}
