using System;
using System.Data;
using System.Drawing;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    public class GraphingTests
    {
        // GetScoresForHoles rows: column 2 the score, 3 the par, 13 the hole number.
        private static DataSet HoleRows(params int[] scoreParPairs)
        {
            DataTable table = new DataTable();
            for (int c = 0; c < 14; c++)
                table.Columns.Add("c" + c, typeof(int));
            for (int i = 0; i < scoreParPairs.Length; i += 2)
            {
                DataRow row = table.NewRow();
                row[2] = scoreParPairs[i];
                row[3] = scoreParPairs[i + 1];
                row[13] = i / 2 + 1;
                table.Rows.Add(row);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        [Fact]
        public void HoleScoresAreCountedByScoreTypeAgainstParInOptionOrderAndColours()
        {
            COptions options = new COptions();
            options.AlbatrossColour = Color.Gold;
            options.BogeyColour = Color.Red;
            options.OtherColour = Color.Black;
            // albatross, eagle, birdie, two pars, bogey, double, and +3 / -4 falling to other
            DataSet rows = HoleRows(2, 5, 2, 4, 2, 3, 4, 4, 3, 3, 5, 4, 6, 4, 7, 4, 1, 5);

            CGraphData data = new CGraphing(null, options).GetScoresForHolePar(rows, "Ann Smith", 1);

            Assert.Equal(new double[] { 1, 1, 1, 2, 1, 1, 2 }, data.values);
            Assert.Equal(7, data.labels.Length);
            Assert.Equal(Color.Gold, data.colours[(int)COptions.ScoreType.ALBATROSS]);
            Assert.Equal(Color.Red, data.colours[(int)COptions.ScoreType.BOGEY]);
            Assert.Equal(Color.Black, data.colours[(int)COptions.ScoreType.OTHER]);
            Assert.Contains("Ann Smith", data.Title);
        }

        [Fact]
        public void RoundsCurveHasAPointPerRoundAndAYRangeHoldingTheScores()
        {
            DataTable table = new DataTable();
            for (int c = 0; c < 9; c++)
                table.Columns.Add("c" + c, c == 4 ? typeof(DateTime) : typeof(int));
            table.Rows.Add(1, 0, 72, 72, new DateTime(2024, 5, 1), 0, 0, 0, 10);
            table.Rows.Add(1, 0, 95, 72, new DateTime(2024, 5, 8), 0, 0, 0, 11);
            DataSet ds = new DataSet();
            ds.Tables.Add(table);

            CGraphData data = new CGraphing(null, new COptions()).GetRounds(ds, "Ann Smith", 1, false,
                new DateTime(2024, 4, 1), new DateTime(2024, 6, 1));

            CGraphDataItem curve = (CGraphDataItem)Assert.Single(data.dataItemList);
            Assert.Equal("Ann Smith", curve.ItemName);
            Assert.Equal(new object[] { 1.0, 2.0 }, curve.valuesXList.ToArray());
            Assert.Equal(new object[] { 72.0, 95.0 }, curve.valuesYList.ToArray());
            Assert.True(data.YScaleStart <= 72 && data.YScaleEnd >= 95);
        }
    }
}
