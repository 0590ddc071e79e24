namespace GolfStatPro
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// Handicap rules for the UK (standard scratch score, buffer zones) and US (slope
	/// differentials) methods. Index 999 is returned when no US handicap could be worked out.
	/// </summary>
	internal class CHandicap
	{
		private static readonly int MaxOverPerHole = 2;             //max. score per hole over par before it's excluded
		private static readonly int NumHandicapRanges = 5;          //number of handicap categories
		private static readonly int NumHoles = 18;                  //number of holes on a course
		/// <summary>
		/// Pairs of inclusive lower/upper bounds, one pair per category. Slot 9 is filled by the
		/// static constructor, so the last category runs 28.5 to 36.
		/// </summary>
		private static readonly double[] HandicapBoundaries = {0.1, 5.4, 5.5, 12.4, 12.5, 20.4, 20.5, 28.4, 28.5, 0};
		/// <summary>
		/// BufferZones, Reductions and Increases are indexed by the category from GetHandicapRange,
		/// so each must hold NumHandicapRanges entries.
		/// </summary>
		private static readonly int[] BufferZones= {1, 2, 3, 4, 5};
		private static readonly double[] Reductions = {0.1, 0.2, 0.3, 0.4, 0.5};
		private static readonly double[] Increases = {0.1, 0.1, 0.1, 0.1, 0};
		public static readonly int InvalidHandicap = 999; 
		private static readonly int DifferentialQuotient = 113;
		private static readonly int USMinRoundsPlayed = 5;          //minimum number of total rounds of golf to calculate new USGA hdcp.
		private static readonly int USMaxRoundsUsed = 20;           //maximum number of rounds to be used to work out new hdcp.
		private static readonly double DifferentialPercentage = 0.96; //percentage of differential (USGA method)

		/// <summary>
		/// Sets the top bound of the last category to NumHoles*MaxOverPerHole, which is 18*2 = 36.
		/// </summary>
		static CHandicap() { HandicapBoundaries[9] = NumHoles*MaxOverPerHole; }
	    public CHandicap() { }

		#region Private Methods

		/// <summary>
		/// calculate where player's handicap stands compared to the various handicap categories
		/// </summary>
		/// <param name="handicap">player's current handicap</param>
		private static int GetHandicapRange(double handicap)
		{
			int handicapRange = -1, iCount;
			bool isDone = false;

			// The first category whose upper bound is not below the handicap, so scratch and plus
			// handicaps fall in the lowest category and a gap between pairs (e.g. 5.45) in the
			// next one up. Values above 36 default to the last category.
			handicapRange = (NumHandicapRanges - 1);

			for(iCount = 0; isDone == false && iCount < NumHandicapRanges; iCount++)
			{
				if(handicap <= HandicapBoundaries[(iCount * 2) + 1])
				{
					isDone = true;
					handicapRange = iCount;
				}
			}
			return(handicapRange);
		}

		/// <summary>
		/// calculate the new golf handicap 
		/// </summary>
		/// <param name="netScore">the player's score for the game minus his/her scratch score for that game</param>
		/// <param name="handicapRange">the player's skill category</param>
		/// <param name="oldHandicap">the player's old handicap, prior to playinmg the game</param>
		private static double AdjustHandicap(double netScore, int handicapRange, double oldHandicap)
		{
			double diff, newHandicap = oldHandicap;

			// Each stroke under the handicap takes off the category's reduction. For example, net
			// -3 in category 1 gives 3*0.2 = 0.6 off.
			if(netScore < 0)  //this means the player have below their handicap, thus the handicap need to be reduced
			{
				diff = netScore * -1 * Reductions[handicapRange];
				newHandicap = oldHandicap - diff;
			}
			else if(netScore > BufferZones[handicapRange])  //if it's inside the buffer zone, no adjustment needed.
			{
				newHandicap = oldHandicap + Increases[handicapRange];
			}
			return(newHandicap);
		}

		/// <summary>
		/// calculate the new UK handicap, this is based on a player's previous two handicaps and the score from the game
		/// that was completed.
		/// </summary>
		/// <param name="playerID">player ID.  used to validate if the player has previous stat rounds.</param>
		/// <param name="score">player's score.</param>
		/// <param name="oldHandicap">the player's previous handicap.</param>
		/// <param name="scores">array of scores per hole.</param>
		/// <param name="pars">array of par per hole.</param>
		/// <param name="standardScratchScore">the standard scratch score for the course played.</param>
		/// <returns>the new/updated handicap</returns>
		public static double? CalculateNewUKHandicap(int playerID, int score, double? oldHandicap, int []scores, int []pars, int standardScratchScore)
		{
			double? newHandicap = null;

			if(oldHandicap != null)
			{
				newHandicap = oldHandicap;  //initialise new handicap

				//the array index (int value) that determines the 5 skill categories
				int handicapRange = GetHandicapRange(Convert.ToDouble(oldHandicap));
				
				//validate the scores obtained per hole
				int totalScore = 0, thisRoundScore;
				double netScore;

				// Assumes both arrays hold at least 18 entries. The caller's scores array is
				// changed in place by the cap below.
				for(int iCount = 0; iCount < NumHoles; iCount++)
				{
					//this is to sanity check each of the 18 hole's score. 
					if(scores[iCount] - pars[iCount] > MaxOverPerHole)  //if it's beyond max per hole rule, then adjust the score
						scores[iCount] = pars[iCount] + MaxOverPerHole; 

					//add valid per hole scores together.
					totalScore += scores[iCount];
				}

				//work out the game's net score and adjusted net score, if the hole score is above MaxOverPerHole then
				//the excess is ignored, thus rendering the netScore to be inaccurate
				thisRoundScore = totalScore - standardScratchScore;
				// Net score is how far the round (against the scratch score) sits from the old
				// handicap. For example, total 78, SSS 70, old 10 gives 8 - 10 = -2.
				netScore = thisRoundScore - Convert.ToDouble(oldHandicap);
				newHandicap = AdjustHandicap(netScore, handicapRange, Convert.ToDouble(oldHandicap));                
			}
			else
			{
				//no handicap setup in player info, get the last two rounds instead.
				Database db = new Database();
				COptions opts = new COptions();
				CGraphing graphing = new CGraphing(db, opts);
				// The wide date range is meant to take in all of the player's rounds.
				DateTime startDate = new DateTime(1800, 1, 1);
				DateTime currentDate = new DateTime(2400, 1, 1);

				DataSet data = graphing.GetDataSetByStatType(CGraphing.GraphTypes.HANDICAP_CALC, playerID, -1, 
					-1, -1, -1, -1, startDate, currentDate);
				int count = data.Tables[0].Rows.Count;
				if(count >= 2)  //if there's less than two rounds, no calculation will be done.
				{
					int adjustedScore = 0;

					//use last two games to calculate new Handicap only
					for(int iCount = 0; iCount < 2; iCount++)
					{
						int thisRoundScore;
						
						//if handicap is entered for that round, use it, else use the standardised scratch
						//score from courses table.
						if(data.Tables[0].Rows[(count - (iCount + 1))].ItemArray[3] != DBNull.Value)
							thisRoundScore = 
								Convert.ToInt32(data.Tables[0].Rows[(count - (iCount + 1))].ItemArray[3]);
						else
							thisRoundScore = 
								Convert.ToInt32(data.Tables[0].Rows[(count - (iCount + 1))].ItemArray[2]);

						adjustedScore += Convert.ToInt32(data.Tables[0].Rows[(count - (iCount + 1))].ItemArray[0]) - thisRoundScore;
					}

					adjustedScore += score - standardScratchScore;
					// Averages three rounds: the last two stored ones plus this one. For example,
					// 12 + 8 + 10 = 30, and 30/3 = 10.0.
					newHandicap = Convert.ToDouble(adjustedScore)/ 3;                
				}
				else  //calculate handicap manually
				{
					// Fewer than two stored rounds give null, leaving the handicap to be set by
					// hand.
					newHandicap = null;
				}
			}
			
			return(newHandicap);
		}

		/// <summary>
		/// calculate the number of valid rounds the player can use to calculate her/his golf handicap
		/// total number of rounds is calculated based on how many rounds the player can use which
		/// should either have blended rating and slope rating (meaning the stuff have setup the
		/// course ratings and slope rating for the course played) which the handicap can be calculated.  the actual
		/// calculation will be done elsewhere.
		/// </summary>
		/// <param name="rows">collection of the last rounds</param>
		/// <returns>total number of valid rounds.</returns>
		private static int GetNumberOfValidRounds(DataRowCollection rows)
		{
			// Starts at 1 to count the round being entered now. The count stops at
			// USMaxRoundsUsed, so the result is never more than 20.
			int numGames = 1;  //+1 because we have a "new" round that'll be included into the calculation later on.

			foreach(DataRow row in rows)
			{
				double? rating = null;
				int? slopeRating = null;

				if(row.ItemArray[4] != DBNull.Value) rating = Convert.ToDouble(row.ItemArray[4]);
				if(row.ItemArray[5] != DBNull.Value) slopeRating = Convert.ToInt32(row.ItemArray[5]);

				if(rating != null && slopeRating != null)
				{
					numGames++;
				}

				// Checked after each row, so a row without rating or slope still reaches this test
				// and the count never goes past 20.
				if(numGames == USMaxRoundsUsed)  break;
			}

			return numGames;
		}

		/// <summary>
		/// calculate the number of valid differentials we'll end up using for total # of rounds the player has played.
		/// </summary>
		/// <param name="numRounds">total # of rounds with course rating and slope rating inputted</param>
		/// <returns>the number of rounds we will use to compare for use with calculating new USGA handicap</returns>
		private static int GetNumberOfDifferentialsToUse(int numRounds)
		{
			// Returns -1 when there are fewer than 5 rounds. Callers check USMinRoundsPlayed
			// first, so -1 is never used as a divisor.
			int numDifferentials = -1;

		
			// Sliding scale of best differentials used. For example, 5–6 rounds use 1, 11–12 use
			// 4, and 20 uses 10.
			if(numRounds >= USMinRoundsPlayed)
			{
				if(numRounds < 7)
				{
					numDifferentials = 1;
				}
				else if(numRounds < 9)
				{
					numDifferentials = 2;
				}
				else if(numRounds < 11)
				{
					numDifferentials = 3;
				}
				else if(numRounds < 13)
				{
					numDifferentials = 4;
				}
				else if(numRounds < 15)
				{
					numDifferentials = 5;
				}
				else if(numRounds < 17)
				{
					numDifferentials = 6;
				}
				else if(numRounds == 17)
				{
					numDifferentials = 7;
				}
				else if(numRounds == 18)
				{
					numDifferentials = 8;
				}
				else if(numRounds == 19)
				{
					numDifferentials = 9;
				}
				else  //we use the differentials which are the low 10 differential from the last 20 games
				{
					numDifferentials = 10;
				}
			}
			return numDifferentials;
		}

		/// <summary>
		/// get the max score possible for a hole that has been played (USGA)
		/// </summary>
		/// <param name="courseHandicap">the handicap for each course vs. the player's hdcp</param>
		/// <param name="par">par for the hole</param>
		private static int GetUSMaxScoreForHole(double courseHandicap, int par)
		{
			int maxScore = 0;

			//correspondance between game and maximum score possible for the holes played.
			if(courseHandicap < 10)
			{
				maxScore = par + 2;
			}
			else if(courseHandicap < 20)
			{
				maxScore = 7;
			}
			else if(courseHandicap < 30)
			{
				maxScore = 8;
			}
			else if(courseHandicap < 40)
			{
				maxScore = 9;
			}
			else
			{
				maxScore = 10;
			}

			return maxScore;
		}

		/// <summary>
		/// this adds the new  USGA differential calc to a differential list by ordering them properly into the array list
		/// </summary>
		/// <param name="diffs">the differentials list that we'll be modifying to add new differential</param>
		/// <param name="roundScore">player's score for the game</param>
		/// <param name="cr">course rating for the course played</param>
		/// <param name="sr">slope rating for the course played</param>
		private static void InsertDiffIntoList(ArrayList diffs, int roundScore, double cr, int sr)
		{
			double diff;
			// Differential = (score - rating) * 113 / slope. For example, (85 - 72.0) * 113 / 130
			// = 11.3.
			diff = (roundScore - cr)*DifferentialQuotient/sr;
			SortDifferentialIntoList(diff, diffs);
		}

		/// <summary>
		/// calculate the new USGA handicap
		/// </summary>
		/// <param name="playerID">player's ID, for verifying games that have been played by the player</param>
		/// <param name="score">the score acheived for the game player</param>
		/// <param name="oldHandicap">the player's early or initial handicap before hte game's played</param>
		/// <param name="scores">the scores per hole for the game that is being calculated</param>
		/// <param name="pars">the par values per hole for the game that is being played</param>
		/// <param name="courseRating">course rating value for the course played</param>
		/// <param name="slopeRatings">slope rating for the course player</param>
		/// <returns>the new handicap</returns>
		public static double? CalculateNewUSHandicap(int playerID, int score, double? oldHandicap, int []scores, int []pars, double? courseRating, int? slopeRating)
		{
			// Stays 999 when the current course has no rating or slope. Turns null below when
			// there are too few valid rounds.
			double? newHandicap = InvalidHandicap;

			if(courseRating != null && slopeRating != null)
			{
				Database db = new Database();
				COptions opts = new COptions();
				CGraphing graphing = new CGraphing(db, opts);
				DateTime startDate = new DateTime(1800, 1, 1);
				DateTime currentDate = new DateTime(2400, 1, 1);

				DataSet data = graphing.GetDataSetByStatType(CGraphing.GraphTypes.HANDICAP_CALC, playerID, -1, 
					-1, -1, -1, -1, startDate, currentDate);
				int numRounds = GetNumberOfValidRounds(data.Tables[0].Rows);
			
				//now we have at least 5 rounds (including the current round), we start abiding by the USGA rules.
				newHandicap = null;
				if(numRounds >= USMinRoundsPlayed)
				{
					int numDifferentials = GetNumberOfDifferentialsToUse(numRounds), i;
					ArrayList diffs = new ArrayList();

					//use current round to insert into correct position in list
					InsertDiffIntoList(diffs, score, Convert.ToDouble(courseRating), Convert.ToInt32(slopeRating));

					//use rest of rounds to repeat the same process
					// The stored rows are oldest first, so they are read from the last one back
					// until numRounds differentials, the current round's included, are in the
					// list. Rows without rating or slope are skipped.
					for(i = data.Tables[0].Rows.Count - 1; i >= 0 && diffs.Count < numRounds; i--)
					{
						int thisRoundScore;
						double? rating;
						int? slopeRating2;

						thisRoundScore = Convert.ToInt32(data.Tables[0].Rows[i].ItemArray[0]);
						rating = null;
						slopeRating2 = null;
						if(data.Tables[0].Rows[i].ItemArray[4] != DBNull.Value)
							rating = Convert.ToDouble(data.Tables[0].Rows[i].ItemArray[4]);
						if(data.Tables[0].Rows[i].ItemArray[5] != DBNull.Value)
							slopeRating2 = Convert.ToInt32(data.Tables[0].Rows[i].ItemArray[5]);

						if(rating != null && slopeRating2 != null)
						{
							InsertDiffIntoList(diffs, thisRoundScore, Convert.ToDouble(rating),
								Convert.ToInt32(slopeRating2));
						}
					}

					//work out the total differentials
					double totalDiffs = 0;
					int diffCount = 0;
					// The list is ascending, so this sums the lowest numDifferentials values.
					foreach(double diff in diffs)
					{
						totalDiffs += diff;
						diffCount++;
						if(diffCount == numDifferentials)
						{
							break;
						}
					}

					//calculate the new handicap (based on 96%)
					double temp;
					double roundHcp;
					// The list holds numRounds values, so numDifferentials of them are summed. For
					// example, lowest 3 summing 30 gives 30/3 * 0.96 = 9.6.
					newHandicap = (totalDiffs / numDifferentials) * DifferentialPercentage;
					// Shifts toward zero by 0.05 before rounding to 1 dp, with a midpoint rounded
					// away from zero, which truncates. For example, 9.68 becomes 9.63, which rounds
					// to 9.6, and 9.6 becomes 9.55, which rounds to 9.6. Decimal keeps 9.55 exact.
					temp = (newHandicap > 0) ? 0.05 : -0.05;

					//truncate to 1dp, this is to prevent MidpRounding from happening (i.e. so .05 rounds to .0).
					roundHcp = Convert.ToDouble(Math.Round(Convert.ToDecimal(newHandicap) - Convert.ToDecimal(temp), 1, MidpointRounding.AwayFromZero));

					newHandicap = roundHcp;
				}
			}

			return(newHandicap);
		}

		/// <summary>
		/// and a new differential to the correct position in the list (by order of most accurate to least accurate, in this case
		/// ascending.
		/// </summary>
		/// <param name="differential">the differential value for a particular round of golf</param>
		/// <param name="diffsList">the differential list that we'll be rearranging the values for</param>
		private static void SortDifferentialIntoList(double differential, ArrayList diffsList)
		{
			int position = 0;

			// The scan stops at the first value not less than the new one, so the list stays
			// ascending and ties go before existing equal values.
			foreach(double diff in diffsList)
			{
				if(differential > diff)
				{
					position++;
				}
				else
				{
					break;
				}
			}

			diffsList.Insert(position, differential);
		}

        #endregion
    }
}
