using System;
using System.Data;
using ZedGraph;
using System.Drawing;
using System.Drawing.Imaging;

namespace GolfStatPro
{
	/// <summary>
	/// This class is used to create a report for a player
	/// It contains functions used to create report pages for a players report
	/// </summary>
	class PlayerReport
	{	
		/// <summary>
		/// XSpacing is the vertical gap between text lines. XBorder (30) is used both as an x
		/// position and as a two-line vertical offset.
		/// </summary>
		private const int XSpacing = 15;
		private const int XBorder = 30;
		private const int XGraphBorder = 70;
		private const int XGraphSize = 700;
		private const int MarginWidth = 40;
		private const int ProfilePicSize = 320;

		/// <summary>
		/// Function used to create a complete report for a player
		/// </summary>
		/// <param name="filename">the filename to use</param>
		/// <param name="playerID">the ID of the player</param>
		/// <param name="courseID">the ID of the course</param>
		/// <param name="start">the start date of the report</param>
		/// <param name="end">the end date of the report</param>
		/// <param name="database">the database to use</param>
		/// <param name="options">the user options</param>
		public static void CreatePlayerReport(string filename, int playerID, int courseID, DateTime start, DateTime end, Database database, COptions options)
		{
			// The player is loaded first because the stats object, the report subtitle and every
			// text line take their values from it.
			CPlayer player = database.GetPlayer(playerID);
			//get the player stats
			CPlayerStats playerStats = new CPlayerStats(player.PlayerID, database, start, end);

			//create a ReportCreator object
			ReportCreator report = new ReportCreator();
			//set the width of the margins on the page
			report.LeftMarginWidth = MarginWidth;
			// All four margins are equal, so the content width is PageWidth - 2 * MarginWidth. The
			// photo position further down depends on this.
			report.RightMarginWidth = MarginWidth;
			report.TopMarginWidth = MarginWidth;
			report.BottomMarginWidth = MarginWidth;
			//create the report
			report.CreateNewReport("Player Report", player.Forename + " " + player.Surname, "GolfStatPro");
			//start the first page
			report.StartNewPage();
			//set the minor heading
			report.SetMinorHeading("Player Information", XBorder, 60);
			//add the name and address
			report.AddText("Name : " + player.Forename + " " + player.Surname, 0, 85, 1);
			report.AddText("Address : ", 0, 100, 1);
			// The address value starts at x 55 so it sits to the right of the "Address : " label
			// on the same line. The next item is at y 148, which leaves room below y 100 for the
			// address.
			report.AddText(player.Address, 55, 100, 4);
			//add the phone number
			report.AddText("Phone Number : " + player.PhoneNo, 0, 148, 1);
			//add the mobile number
			report.AddText("Mobile Number : " + player.MobileNo, 0, 163, 1);
			//add the handicap
			report.AddText("Handicap : " + player.Handicap, 0, 178, 1);
			//create a random filename
			string tempFilename = TempFiles.GetTempFolder() + TempFiles.GetRandomFilename(".jpg");
			//create the thumbnail
			if(PlayerReport.CreateSmallPhotoFile(player.PicturePath, tempFilename, ProfilePicSize, ProfilePicSize))
			{
				//add the profile photo
				report.AddImage(tempFilename, report.PageWidth - report.LeftMarginWidth - report.RightMarginWidth - 153, 85);
			}
			//add the stats
			report.SetMinorHeading("Round Statistics", 0, 245);
			//display the info on the player rounds played etc
			PlayerReport.DisplayRoundInfo(report, playerStats, 270);
			//add the round stats
			PlayerReport.DisplayStats(report, playerStats, options, player, courseID, database, 270, start, end);

			//add a new page
			report.StartNewPage();
			//set the minor heading
			report.SetMinorHeading("Individual Hole Statistics", 0, 60);
			//create the scores table
			PlayerReport.CreateScoresTable(report, player, courseID, database, start, end);
			//add the scores graph
			PlayerReport.DisplayScoresGraph(report, options, player, courseID, database, start, end);
			//finalise the report
			report.FinaliseReport(filename);
		}

		/// <summary>
		/// Function used to display the information for a players round
		/// </summary>
		/// <param name="report">the ReportCreator object</param>
		/// <param name="pStats">the player stats object</param>
		public static void DisplayRoundInfo(ReportCreator report, CPlayerStats pStats, int yPos)
		{
			//initial values
			int bestScore = 10000, worstScore = 0;
			// These starting values are sentinels. Any real round difference is below 10000 and
			// above -100, so the first row replaces both. With no rows they are never shown,
			// because the N/A branch is used instead.
			int bestRound = 10000, worstRound = -100;
			// The CS values are the gross score minus column 3 of the graph data row.
			int par, grossCS, roundCS;

			//check every row on the graph data object
			foreach(DataRow rPlayed in pStats.GraphData.Tables[0].Rows)
			{
				//store the value of the gross and net score
				//check if this score is lower or higher than the current best or worst round respectively
				grossCS = Convert.ToInt32(rPlayed.ItemArray[2]);
				par = Convert.ToInt32(rPlayed.ItemArray[3]);
				// A worked example: gross 78 with a column 3 value of 72 gives +6. The best round
				// is the lowest difference and the worst round is the highest.
				roundCS = grossCS -par;
				// Both checks are separate ifs, so a single row can set both best and worst. The
				// strict comparisons mean a tie keeps the earlier row.
				if(roundCS > worstRound)
				{
					//store the worst score
					worstScore = grossCS;
					worstRound = roundCS;
				}
				if(roundCS < bestRound)
				{
					//store the best score
					bestScore = grossCS;
					bestRound = roundCS;
				}
			}
			//get the CS value strings
			string bestRoundCSString = "";
			// A positive difference gets an explicit "+". A negative one already carries its minus
			// sign from Convert. Zero is shown as "E".
			if(bestRound > 0)
				bestRoundCSString = "+" + bestRound;
			else if(bestRound < 0)
				bestRoundCSString = Convert.ToString(bestRound);
			else
				bestRoundCSString = "E";
			string worstRoundCSString = "";
			if(worstRound > 0)
				worstRoundCSString = "+" + worstRound;
			else if(worstRound < 0)
				worstRoundCSString = Convert.ToString(worstRound);
			else
				worstRoundCSString = "E";
			//add the number of rounds played
			report.AddText("Number of Rounds Played : " + pStats.GraphData.Tables[0].Rows.Count, 0, yPos, 1);
			//check if there are any more rounds to display
			if(pStats.GraphData.Tables[0].Rows.Count > 0)
			{
				//add the result rounds
				report.AddText("Average Round : " + pStats.AverageRound.Value.ToString("f2"), 0, yPos + XSpacing, 1);
				// The lines are spaced 15 apart: yPos, +15, +30 (XBorder), +45. These must stay in
				// step with the N/A lines below.
				report.AddText("Best Round : " + bestScore + "(" + bestRoundCSString + ")", 0, yPos + XBorder, 1);
				report.AddText("Worst Round : " + worstScore + "(" + worstRoundCSString + ")", 0, yPos + 45, 1);
			}
			//no more rounds to display
			else
			{
				//display no rounds 
				report.AddText("Average Round : N/A", 0, yPos + XSpacing, 1);
				report.AddText("Best Round : N/A", 0, yPos + XBorder, 1);
				report.AddText("Worst Round : N/A", 0, yPos + 45, 1);
			}
		}

		/// <summary>
		/// Function used to display the scores graph on a report
		/// </summary>
		/// <param name="report">the ReportCreator object</param>
		/// <param name="options">the user options</param>
		/// <param name="player">the CPlayer object</param>
		/// <param name="courseID">the ID of the course</param>
		/// <param name="database">the Database object</param>
		/// <param name="start">the start date</param>
		/// <param name="end">the end date</param>
		public static void DisplayScoresGraph(ReportCreator report, COptions options, CPlayer player, int courseID, Database database, DateTime start, DateTime end)
		{
			//create the graph
			ZedGraphControl graph = new ZedGraphControl();
			//create a CGraphing object
			CGraphing graphing = new CGraphing(database, options);
			//declare the graph pane 
			CPieChartPane graphPane = new CPieChartPane();
			//build the parameters for the proc
			object[] parameters = {player.PlayerID, courseID, -1, -1, -1, -1, start, end};
			//param names
			string[] paramNames = {"@PlayerID","@CourseID","@TeeID","@Hole","@Par","@TeeOffClub","@Start","@End"};
			//build the array with the data types
			SqlDbType[] dataTypes = {SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,
										SqlDbType.DateTime,SqlDbType.DateTime};
			//create the data object
			DataSet scoresDs = database.ExecuteStoredProc("GetScoresForHoles", parameters, paramNames, dataTypes);
			//build the data object
			CGraphData data = graphing.GetScoresForHolePar(scoresDs, player.Forename + " " + player.Surname, player.PlayerID);
			//link the graph control and the graph pane
			graph.GraphPane = graphPane;
			//create the graph pane
			graphPane.LoadGraph(data, graph);
			//set the size of the graph
			graph.Size = new Size(XGraphSize, 650);
			//set the properties of the graph
			graph.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// The page background and chart fill are white, so a white border of width 3 acts as
			// padding rather than a visible frame.
			graph.GraphPane.Border.IsVisible = true;
			graph.GraphPane.Border.Width = 3;
			graph.GraphPane.Border.Color = Color.White;
			graph.GraphPane.Title.Text = "Hole Scores";
			graph.GraphPane.Fill = new Fill(Color.White);
			graph.GraphPane.Chart.Fill = new Fill(Color.White);
			graph.Invalidate();
			//get the filename to store the temp image
			string tempFilename = TempFiles.GetTempFolder() + TempFiles.GetRandomFilename(".jpg");
			//save the graph
			using(Image chart = graph.GraphPane.GetImage())
				chart.Save(tempFilename, ImageFormat.Jpeg);
			//display the graph on the report
			report.AddImage(tempFilename, 0, 250);
			graph.Dispose();
		}

		/// <summary>
		/// Function used to display the players statistics
		/// </summary>
		/// <param name="report">the ReportCreator object</param>
		/// <param name="playerStats">the CPlayerStats object</param>
		/// <param name="options">the user options</param>
		/// <param name="player">the CPlayer object</param>
		/// <param name="courseID">the course ID</param>
		/// <param name="database">the database object</param>
		/// <param name="startYPos">the start y position</param>
		/// <param name="start">the start date of the report</param>
		/// <param name="end">the end date of the report</param>
		public static void DisplayStats(ReportCreator report, CPlayerStats playerStats, COptions options, CPlayer player, int courseID, 
																										Database database, int startYPos, DateTime start, DateTime end)
		{
			//create the graph
			ZedGraphControl graph = new ZedGraphControl();
			//create a new CGraphing object
			CGraphing graphing = new CGraphing(database, options);
            // The statistics column starts at half the page width, so it sits beside the round
            // information at the same y.
            int xOffset = report.PageWidth / 2;
			//check for stats being null or default
			if(playerStats.DrivingAccuracy.HasValue)
				report.AddText("Fairway Drive % : " + playerStats.DrivingAccuracy.Value.ToString("f2"), xOffset, startYPos, 1);
			else
				report.AddText("Fairway Drive % : N/A", xOffset, startYPos, 1);
			//check for stats being null or default
			if(playerStats.PuttsPerRound.HasValue)
				report.AddText("Average Putts Per Round : " + playerStats.PuttsPerRound.Value.ToString("f2"), xOffset, startYPos + XSpacing, 1);
			else
				report.AddText("Average Putts Per Round : N/A", xOffset, startYPos + XSpacing, 1);
			//check for stats being null or default
			if(playerStats.PuttsPerHole.HasValue)
				report.AddText("Average Putts Per Hole : " + playerStats.PuttsPerHole.Value.ToString("f2"), xOffset, startYPos + XBorder, 1);
			else
				report.AddText("Average Putts Per Hole : N/A", xOffset, startYPos + XBorder, 1);
			//check for stats being null or default
			if(playerStats.Gir.HasValue)
				report.AddText("Greens In Regulation % : " + playerStats.Gir.Value.ToString("f2"), xOffset, startYPos + XBorder+XSpacing, 1);
			else
				report.AddText("Greens In Regulation % : N/A", xOffset, startYPos + XBorder+XSpacing, 1);
			//check for stats being null or default
			if(playerStats.HazardSave.HasValue)
				report.AddText("Hazard Save % : " + playerStats.HazardSave.Value.ToString("f2"), xOffset, startYPos + XBorder+XSpacing*2, 1);
			else
				report.AddText("Hazard Save % : N/A", xOffset, startYPos + XBorder+XSpacing*2, 1);
			//check for stats being null or default
			if(playerStats.Scrambling.HasValue)
				report.AddText("Scrambling % : " + playerStats.Scrambling.Value.ToString("f2"), xOffset, startYPos + XBorder+XSpacing*3, 1);
			else
				report.AddText("Scrambling % : N/A", xOffset, startYPos + XBorder+XSpacing*3, 1);
			//check for stats being null or default
			if(playerStats.Bounceback.HasValue)
				report.AddText("Bounceback % : " + playerStats.Bounceback.Value.ToString("f2"), xOffset, startYPos + XBorder+XSpacing*4, 1);
			else
				report.AddText("Bounceback % : N/A", xOffset, startYPos + XBorder+XSpacing*4, 1);
			//create a new graph for the rounds played
			//create the graph pane
			CLineGraphPane roundsPlayedPane = new CLineGraphPane();
			//create the graph data
			CGraphData roundsPlayedData = graphing.GetRounds(playerStats.GraphData, player.Forename + " " + player.Surname, 
																				player.PlayerID, true, start, end);
			//link the graph control to the graph pane
			graph.GraphPane = roundsPlayedPane;
			//create the graph
			roundsPlayedPane.LoadGraph(roundsPlayedData, graph);
			//set the properties of the graph
			graph.GraphPane.Title.Text = "Rounds Played";
			// The rounds graph is rendered to a JPEG and placed as an image, so only the
			// properties set before GetImage affect the output.
			graph.BorderStyle = System.Windows.Forms.BorderStyle.None;
			graph.GraphPane.Border.IsVisible = false;
			// The 700 x 500 size is the pixel size of the saved image.
			graph.Size = new Size(XGraphSize, 500);
			graph.GraphPane.Fill = new Fill(Color.White);
			//get the filename
			string tempFilename = TempFiles.GetTempFolder() + TempFiles.GetRandomFilename(".jpg");
			//save the graph
			using(Image chart = graph.GraphPane.GetImage())
				chart.Save(tempFilename, ImageFormat.Jpeg);
			//add the graph to the report
			report.AddImage(tempFilename, 0, startYPos + XBorder * 4);
			graph.Dispose();
		}

		/// <summary>
		/// Function used to create the scores table
		/// </summary>
		/// <param name="report">the ReportCreaotr object</param>
		/// <param name="player">the CPlayer object</param>
		/// <param name="courseID">the course ID</param>
		/// <param name="database">the Database object</param>
		/// <param name="start">the start date</param>
		/// <param name="end">the end date</param>
		private static void CreateScoresTable(ReportCreator report, CPlayer player, int courseID, Database database, DateTime start, DateTime end)
		{
			//create string arrays for the parameters
			object[] parameters = {player.PlayerID, courseID, -1, -1, -1, -1, start, end};
			//param names
			string[] paramNames = {"@PlayerID","@CourseID","@TeeID","@Hole","@Par","@TeeOffClub","@Start","@End"};
			//build the array with the data types
			SqlDbType[] dataTypes = {SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,SqlDbType.Int,
										SqlDbType.DateTime,SqlDbType.DateTime};
			//create the data object
			DataSet holeScoresDs = database.ExecuteStoredProc("GetScoresForHoles", parameters, paramNames, dataTypes);
			//loop variable
			int i;
			//declare the counters
			int alba = 0, eagles = 0, birds = 0, pars = 0, bogeys = 0, doubles = 0, other = 0;
			//loop the scores DS
			for(i = 0; i < holeScoresDs.Tables[0].Rows.Count; i++)
			{
				//store the current score and par
				int curScore = Convert.ToInt32(holeScoresDs.Tables[0].Rows[i].ItemArray[2]);
				// scoreDiff holds the hole score minus column 3 of the row, which gives the score
				// relative to par. For example, 5 against 4 gives 1, which is counted as a bogey.
				int scoreDiff = curScore - Convert.ToInt32(holeScoresDs.Tables[0].Rows[i].ItemArray[3]);
				//figure out what CS the score was
				switch(scoreDiff)
				{
					// Only differences from -3 to +2 have their own counters. Anything else, such
					// as +3 or -4, falls to "Other".
					case -3:
						alba++;
						break;
					case -2:
						eagles++;
						break;
					case -1:
						birds++;
						break;
					case 0:
						pars++;
						break;
					case 1:
						bogeys++;
						break;
					case 2:
						doubles++;
						break;
					default:
						other++;
						break;
				}
			}
			//create the table
			DataTable table = new DataTable();
			//add the columns to the table
			table.Columns.Add("Score");
			// These column names must match the keys that AddScoresDataRow writes.
			table.Columns.Add("Total");
			table.Columns.Add("Frequency Per Round");
			//add the albas
			PlayerReport.AddScoresDataRow(table, "Albatrosses", alba, holeScoresDs.Tables[0].Rows.Count);
			//add the eagles
			PlayerReport.AddScoresDataRow(table, "Eagles", eagles, holeScoresDs.Tables[0].Rows.Count);
			//add the birdies
			PlayerReport.AddScoresDataRow(table, "Birdies", birds, holeScoresDs.Tables[0].Rows.Count);
			//add the pars
			PlayerReport.AddScoresDataRow(table, "Pars", pars, holeScoresDs.Tables[0].Rows.Count);
			//add the bogeys
			PlayerReport.AddScoresDataRow(table, "Bogeys", bogeys, holeScoresDs.Tables[0].Rows.Count);
			//add the doubles
			PlayerReport.AddScoresDataRow(table, "Double Bogeys", doubles, holeScoresDs.Tables[0].Rows.Count);
			//add the others
			PlayerReport.AddScoresDataRow(table, "Other", other, holeScoresDs.Tables[0].Rows.Count);
			//add the stats table to the report
			report.CreateTable(table, table.Rows.Count, table.Columns.Count, 0, 90);	
		}

		/// <summary>
		/// Function used to add a scores row to a details table
		/// </summary>
		/// <param name="dt">the DataTable to use</param>
		/// <param name="scoreName">the score name</param>
		/// <param name="total">the number of occurences of this score</param>
		/// <param name="totalHoles">the total number of holes</param>
		public static void AddScoresDataRow(DataTable dt, string scoreName, int total, int totalHoles)
		{
			//add a new row to the datatable
			DataRow newRow = dt.NewRow();
			//set the score name
			newRow["Score"] = scoreName;
			//set the value of the total
			newRow["Total"] = total;
			//set the value of the frequency
			newRow["Frequency Per Round"] = (totalHoles > 0) ? (total / (totalHoles / (double)18)).ToString("f2") : "N/A";
			//add the row to the table
			dt.Rows.Add(newRow);
		}

		/// <summary>
		/// Function that forces the create thumbnail function to continue
		/// </summary>
		public static bool ThumbnailCallback()
		{
			// Returning false here would ask GetThumbnailImage to abort. This callback never does,
			// but the method still requires a delegate.
			return true;
		}

		/// <summary>
		/// Function used to create a small photofile so that images can fit on the report
		/// </summary>
		/// <param name="inFilename">the source filename</param>
		/// <param name="outFilename">the output filename</param>
		/// <param name="picSizeX">the x size of the resultant image</param>
		/// <param name="picSizeY">the y size of the resultant image</param>
		private static bool CreateSmallPhotoFile(string inFilename, string outFilename, int picSizeX, int picSizeY)
		{
			// This stays false unless the thumbnail has been saved, and the caller only adds the
			// photo when true is returned.
			bool ret = false;

			//check for valid parameters
			if(inFilename != null && inFilename.Length > 0)
			{
				//declare the calback
				Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
				// Any failure to load, scale or save the image is swallowed. The method then
				// returns false and the report omits the photo.
				try
				{
					//load the image
					Image curImage = Image.FromFile(inFilename);
					//declare sizes
					int xSize, ySize;
					//check which size should be smaller
					if(curImage.Width > curImage.Height)
					{
						//x is bigger use passed value
						xSize = picSizeX;
						// The longer side is set to the requested size and the shorter side is
						// scaled to keep the aspect ratio. For example, 640 x 480 with size 320
						// gives 320 x 240.
						ySize = Convert.ToInt32(((float)curImage.Height * xSize)/(float)curImage.Width);
					}
					else
					{
						//y is bigger
						ySize = picSizeY;
						// Square and portrait images take this branch. For example, 480 x 640
						// gives 240 x 320, and 500 x 500 gives 320 x 320.
						xSize = Convert.ToInt32(((float)curImage.Width * ySize)/(float)curImage.Height);
					}
					//create the thumbnail
					Image newImage = curImage.GetThumbnailImage(xSize, ySize, myCallback, IntPtr.Zero);
					//save the thumbnail
					newImage.Save(outFilename, ImageFormat.Jpeg);
					newImage.Dispose();
					curImage.Dispose();
					//return success
					ret = true;
				}
				catch
				{
					//error occurred
				}
			}
			//return result
			return ret;
		}
	}
}
