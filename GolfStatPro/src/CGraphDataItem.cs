using System.Collections;

namespace GolfStatPro
{
    /// <summary>
    /// One curve of a graph: its points, their dates, and the total and count behind them.
    /// </summary>
    public class CGraphDataItem
    {
        public string ItemName;
        public ArrayList valuesXList = new ArrayList();
        public ArrayList valuesYList = new ArrayList();
        public ArrayList datesXList = new ArrayList();
        public double total;
        public double count;
    }
}
