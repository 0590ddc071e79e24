/*
 * Accumulates one player's career totals and turns them into per-hole averages and percentages.
 * Callers add to the public totals and set the nullable hole counts, then call
 * CalculateFinalStats, which fills each career figure only when its matching hole count has been
 * set.
 */
namespace GolfStatPro
{
	public class CareerPlayerRecords
	{
		public CPlayer Player;
        public double TotalPutts;
        /// <summary>
        /// Hole counts start null to mean no data; while a count is null, CalculateFinalStats
        /// leaves its career figures unchanged.
        /// </summary>
        public double? TotalPuttHoles;
        public double TotalFairwayDrives;
        public double? TotalFairwayDriveHoles;
        public double TotalGreensInReg;
        public double TotalScrambled;
		public double TotalHazardSave;
		public double? TotalHazardSaveHoles;
        public double TotalBounceback;
        public double? TotalBouncebackHoles;
		public double careerDrivePercentage;
		public double careerPuttsPerHole;
		public double careerGreensInReg;
		public double careerScrambling;
		public double careerHazardSave;
		public double careerBounceback;

		public CareerPlayerRecords(CPlayer myPlayer)
		{
			Player = myPlayer;
			TotalPutts = 0;
			TotalPuttHoles = null;
			TotalFairwayDrives = 0;
			TotalFairwayDriveHoles = null;
			TotalGreensInReg = 0;
			TotalScrambled = 0;
			TotalHazardSave = 0;
			TotalHazardSaveHoles = null;
			TotalBounceback = 0;
			TotalBouncebackHoles = null;
		}

		public void CalculateFinalStats()
		{
			//drives
			if (TotalFairwayDriveHoles != null)
			{
				// For example, 9 fairways hit over 14 driving holes gives about 64.3.
				careerDrivePercentage = (TotalFairwayDrives / (double)TotalFairwayDriveHoles) * 100;
			}

			//putts per hole, greens in reg. and scrambling
			if (TotalPuttHoles != null)
			{
				// Putting holes are also the base for greens in regulation, so 27 putts and 8
				// greens over 18 holes give 1.5 putts per hole and about 44.4 percent.
				careerPuttsPerHole = TotalPutts / (double)TotalPuttHoles;
				careerGreensInReg = (TotalGreensInReg / (double)TotalPuttHoles) * 100;
				// Scrambling is taken over greens missed, which are holes with putts minus greens
				// hit. For example, 5 saved of 18 - 8 = 10 missed gives 50.
				careerScrambling = (TotalScrambled / ((double)TotalPuttHoles - TotalGreensInReg)) * 100;                
			}

			if (TotalHazardSaveHoles != null)
			{
				careerHazardSave = (TotalHazardSave / (double)TotalHazardSaveHoles) * 100;
			}

			if (TotalBouncebackHoles != null)
			{
				careerBounceback = (TotalBounceback / (double)TotalBouncebackHoles) * 100;
			}
		}
	}
}
