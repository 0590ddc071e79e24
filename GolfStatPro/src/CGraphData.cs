using System;
using System.Collections;
using System.Drawing;

namespace GolfStatPro
{
    /// <summary>
    /// CGraphData
    /// 
    /// Container for the data required to plot a graph.
    /// </summary>
    public class CGraphData
    {
        // Fields...
        public string[] labels;
        public double[] values;
        public double[] values_lineX;
        public Color[] colours;
        public ArrayList labelsList;
        public ArrayList dataItemList;
        private bool useDates;
        private bool percentage;
        private string title;
        private string xAxisTitle;
        private string yAxisTitle;
        private int yScaleStart;
        private int yScaleEnd;
        private DateTime? xScaleStart;
        private DateTime? xScaleEnd;

        // Construction...
        public CGraphData(int numItems)
        {
            // The four per-item arrays share a length fixed here; labelsList and dataItemList grow
            // independently of numItems.
            labels = new string[numItems];
            values = new double[numItems];
            values_lineX = new double[numItems];
            colours = new Color[numItems];
            // Every slot starts transparent so that entries never given a colour draw invisibly
            // instead of as the default empty colour.
            for (int i = 0; i < numItems; i++)
                colours[i] = Color.Transparent;
            this.labelsList = new ArrayList();
            this.dataItemList = new ArrayList();
        }

        // Methods...

        /// =========================================
        /// Method: IncrementSumData
        /// =========================================
        /// Used to update running totals of data parameters.  
        /// E.g. in the case of how many club buckets were played
        /// aiming for a particular grid location, the desired
        /// grid number is passed as the index (and a data array of
        /// seven grid points is constructed for the curve if not
        /// previously done so).
        /// <param name="curveName">The name of the curve being updated</param>
        /// <param name="index">The index for the required element of the item's data array</param>
        public void IncrementSumData(string curveName, int index)
        {
            bool found = false;
            foreach (CGraphDataItem dataItem in dataItemList)
            {
                if (dataItem.ItemName == curveName)
                {
                    // Assumes the curve was first created by this method with seven integer slots;
                    // the unboxing cast fails if the slot holds a double added via AddData, and an
                    // index of seven or more throws.
                    dataItem.valuesYList[index] = (int)dataItem.valuesYList[index] + 1;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                CGraphDataItem dataItem = new CGraphDataItem();
                dataItem.ItemName = curveName;
                // A new curve always gets seven slots, X values 0 to 6, with a count of 1 only at
                // the given index; an index outside 0 to 6 leaves every slot at zero.
                for (int i = 0; i < 7; i++)
                {
                    if (i == index)
                    {
                        dataItem.valuesYList.Add(1);
                    }
                    else
                    {
                        dataItem.valuesYList.Add(0);
                    }
                    dataItem.valuesXList.Add(i);
                }
                this.dataItemList.Add(dataItem);
            }
        }

        /// =========================================
        /// Method: AddData
        /// =========================================
        /// Used to add data parameters to a CGraphDataItem instance.
        /// <param name="curveName">The name of the curve being updated</param>
        /// <param name="x">The new x co-ordinate value</param>
        /// <param name="y">The new y co-ordinate value</param>
        /// <param name="count">Denominator result value to allow graph to show the count used to produce the given data result</param>
        /// <param name="total">Numerator result value to allow graph to show the total value used to produce the given data result</param>
        /// <param name="date">The associated date time for display of the passed co-ordinates</param>
        public void AddData(string curveName, double x, double y, double count, double total, DateTime date)
        {
            bool found = false;
            foreach (CGraphDataItem dataItem in dataItemList)
            {
                // Curve names are matched exactly and case-sensitively; only the first curve with
                // a given name is ever updated.
                if (dataItem.ItemName == curveName)
                {
                    dataItem.valuesXList.Add(x);
                    dataItem.valuesYList.Add(y);
                    dataItem.datesXList.Add(date);
                    // Total and count are overwritten, not summed, so the curve keeps only the
                    // values from its most recent point.
                    dataItem.total = total;
                    dataItem.count = count;
                    found = true;
                    break;
                }
            }
            // The first point for an unknown name creates its curve, so callers need no separate
            // setup step.
            if (!found)
            {
                CGraphDataItem dataItem = new CGraphDataItem();
                dataItem.ItemName = curveName;
                dataItem.valuesXList.Add(x);
                dataItem.valuesYList.Add(y);
                dataItem.datesXList.Add(date);
                dataItem.count = count;
                dataItem.total = total;
                this.dataItemList.Add(dataItem);
            }
        }

        /// =========================================
        /// Method: GetItemCount
        /// =========================================
        /// Gets the current 'count' associated with the data item passed.
        public double GetItemCount(string curveName)
        {
            // An unknown curve name yields zero rather than an error, the same as a curve whose
            // count is zero.
            double count = 0;
            foreach (CGraphDataItem dataItem in dataItemList)
            {
                if (dataItem.ItemName == curveName)
                {
                    count = dataItem.count;
                    break;
                }
            }
            return count;
        }

        /// =========================================
        /// Method: GetItemTotal
        /// =========================================
        /// Gets the current 'total' associated with the data item passed.
        public double GetItemTotal(string curveName)
        {
            // Like GetItemCount, returns zero when no curve has this name.
            double total = 0;
            foreach (CGraphDataItem dataItem in dataItemList)
            {
                if (dataItem.ItemName == curveName)
                {
                    total = dataItem.total;
                    break;
                }
            }
            return total;
        }

        // Properties...
        public bool UseDates
        {
            get { return useDates; }
            set { useDates = value; }
        }
        public bool Percentage
        {
            get { return percentage; }
            set { percentage = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string XAxisTitle
        {
            get { return xAxisTitle; }
            set { xAxisTitle = value; }
        }
        public string YAxisTitle
        {
            get { return yAxisTitle; }
            set { yAxisTitle = value; }
        }
        public int YScaleStart
        {
            get { return yScaleStart; }
            set { yScaleStart = value; }
        }
        public int YScaleEnd
        {
            get { return yScaleEnd; }
            set { yScaleEnd = value; }
        }
        public DateTime? XScaleStart
        {
            get { return xScaleStart; }
            set { xScaleStart = value; }
        }
        public DateTime? XScaleEnd
        {
            get { return xScaleEnd; }
            set { xScaleEnd = value; }
        }
    }
}
