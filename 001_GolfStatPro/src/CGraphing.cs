using System;
using System.Data;

namespace GolfStatPro
{
    // SKELETON (issue 6)
    public class CGraphing
    {
        public enum GraphTypes { HOLESCORES, HANDICAP_CALC }
        public CGraphing(Database db, COptions options) { }
        public DataSet GetDataSetByStatType(GraphTypes type, int playerID, int courseID, int teeID, int hole, int par, int teeOffClub, DateTime start, DateTime end) { throw new NotImplementedException(); }
        public CGraphData GetDataForGraph(GraphTypes type, int playerID, int courseID, int teeID, int hole, int par, int teeOffClub, DateTime start, DateTime end, bool percentage) { throw new NotImplementedException(); }
        public CGraphData GetScoresForHolePar(DataSet holeRows, string name, int playerID) { throw new NotImplementedException(); }
        public CGraphData GetRounds(DataSet roundRows, string name, int playerID, bool useDates, DateTime start, DateTime end) { throw new NotImplementedException(); }
    }
}
