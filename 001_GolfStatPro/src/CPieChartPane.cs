using System;
using ZedGraph;

namespace GolfStatPro
{
    // SKELETON (issue 6)
    class CPieChartPane : GraphPane
    {
        public void LoadGraph(CGraphData data, ZedGraphControl zg) { throw new NotImplementedException(); }
    }
}
