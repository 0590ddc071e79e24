/// SRC     HomepageStats.cs
 
/// DESC    Displays details of a given player.
 
/// DATE    28/06/2006


// Includes
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using ZedGraph;

namespace GolfStatPro
{
	/// <summary>
	/// This class displays details of a given player.
	/// </summary>
	public class HomepageStats : System.Windows.Forms.Form
	{
		private EnhancedLabel lblHeading;
		private System.Windows.Forms.PictureBox picBoxPortrait;
		private ArrayList players;
		private Database database;
		private System.Windows.Forms.HScrollBar PlayerNavigator;
		private System.Windows.Forms.Label LabelName;
		private System.Windows.Forms.Panel PanelGraphing;
		private System.Windows.Forms.Label LblNumRoundsHeading;
		private System.Windows.Forms.Label LblNumRounds;
		private System.Windows.Forms.Label LblAvgRound;
		private System.Windows.Forms.Label LblAvgRoundHeading;
		private System.Windows.Forms.Label LblBestRound;
		private System.Windows.Forms.Label LblBestRoundHeading;
		private System.Windows.Forms.Label LblHandicap;
		private System.Windows.Forms.Label LblHandicapHeading;
		private System.Windows.Forms.Label LblGraphUnavailable;
		private ZedGraph.ZedGraphControl zg1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This function constructs the initial HomepageStats class.
		/// </summary>
		public HomepageStats()
		{
			// Builds all the designer controls first, because every later step reads or places
			// controls such as PanelGraphing, PlayerNavigator and the labels.
			InitializeComponent();

			database	= new Database();
			// The list holds CStringIDPair entries, and SetPlayerDetails reads the player ID from
			// each one with mID before fetching the full player record.
			players		= database.GetExistingPlayers();

			// Set events
			SetupRoundsGraph();

			// Set initial players
			PlayerNavigator.Minimum = 0;
			// With LargeChange set to 1 in the designer, the scroll bar can reach values 0 through
			// players.Count. For three players the values are 0 to 3, and value 3 falls past the
			// list, so SetPlayerDetails shows its empty state.
			PlayerNavigator.Maximum = players.Count;
			PlayerNavigator.Value	= 0;
			// Called directly because setting Value to the 0 it already holds does not raise
			// ValueChanged, so the first player would otherwise never be displayed.
			SetPlayerDetails(PlayerNavigator.Value);
		}

		/// <summary>
		/// Displays the player selected by the navigator.
		/// </summary>
		private void PlayerNavigator_ValueChanged(object sender, System.EventArgs e)
		{
			// Each scroll bar move reloads the name, stats, portrait and graph for the player at
			// that index.
			SetPlayerDetails(PlayerNavigator.Value);
		}

		/// <summary>
		/// Requests the homepage help.
		/// </summary>
		private void HomepageStats_MouseHover(object sender, System.EventArgs e)
		{
			// The form and the graphing panel both raise the help event with the same homepage
			// page, while the graph control asks for its own page.
			GolfEvents.DisplayHelpEventArgs newEvent = new GolfEvents.DisplayHelpEventArgs();
			newEvent.helpFile = "Homepage.htm";
			GolfEvents.OnDisplayHelpEvent(this, newEvent);
		}

		/// <summary>
		/// Requests the homepage help.
		/// </summary>
		private void PanelGraphing_MouseHover(object sender, System.EventArgs e)
		{
			GolfEvents.DisplayHelpEventArgs newEvent = new GolfEvents.DisplayHelpEventArgs();
			newEvent.helpFile = "Homepage.htm";
			GolfEvents.OnDisplayHelpEvent(this, newEvent);
		}

		/// <summary>
		/// Requests the graph help.
		/// </summary>
		private void zg1_MouseHover(object sender, System.EventArgs e)
		{
			GolfEvents.DisplayHelpEventArgs newEvent = new GolfEvents.DisplayHelpEventArgs();
			newEvent.helpFile = "ZedGraph.htm";
			GolfEvents.OnDisplayHelpEvent(this, newEvent);		
		}

		/// <summary>
		/// Redraws the graph when the form is resized.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			// Forces the graph to repaint at the form's new size.
			zg1.Invalidate();
		}


		/// <summary>
		/// This function sets the default values used to construct the graphs.
		/// </summary>
		private void SetupRoundsGraph()
		{
			// Built in code rather than in InitializeComponent, so it must run after
			// InitializeComponent, which creates PanelGraphing, the control it is added to.
			zg1 = new ZedGraph.ZedGraphControl();
			// Layout is suspended while the control is configured and added, and ResumeLayout at
			// the end applies it in one pass.
			this.SuspendLayout();

			Resize += new EventHandler (OnResize);

			zg1.Anchor = ((System.Windows.Forms.AnchorStyles) (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right))));
			// Docking fills PanelGraphing, so the graph follows the panel when its anchors stretch
			// it with the form.
			zg1.Dock = DockStyle.Fill;
			zg1.IsAutoScrollRange = false;
			zg1.IsEnableHPan = true;
			zg1.IsEnableHZoom = true;
			zg1.IsEnableVPan = true;
			zg1.IsEnableVZoom = true;
			zg1.IsPrintFillPage = true;
			zg1.IsPrintKeepAspectRatio = true;
			zg1.IsScrollY2 = false;
			zg1.IsShowContextMenu = true;
			zg1.IsShowCopyMessage = true;
			zg1.IsShowCursorValues = false;
			zg1.IsShowHScrollBar = false;
			zg1.IsShowPointValues = false;
			zg1.IsShowVScrollBar = false;
			zg1.IsZoomOnMouseCenter = false;
			zg1.Location = new System.Drawing.Point(8, 8);
			zg1.Name = "zg1";
			zg1.PanButtons = System.Windows.Forms.MouseButtons.Left;
			zg1.PanButtons2 = System.Windows.Forms.MouseButtons.Middle;
			zg1.PanModifierKeys2 = System.Windows.Forms.Keys.None;
			zg1.PointDateFormat = "g";
			zg1.PointValueFormat = "G";
			zg1.ScrollMaxX = 0;
			zg1.ScrollMaxY = 0;
			zg1.ScrollMaxY2 = 0;
			zg1.ScrollMinX = 0;
			zg1.ScrollMinY = 0;
			zg1.ScrollMinY2 = 0;
			zg1.Size = new System.Drawing.Size(this.PanelGraphing.Width, this.PanelGraphing.Height);
			zg1.TabIndex = 1;
			zg1.ZoomButtons = System.Windows.Forms.MouseButtons.Left;
			zg1.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
			zg1.ZoomModifierKeys = System.Windows.Forms.Keys.None;
			zg1.ZoomModifierKeys2 = System.Windows.Forms.Keys.None;
			zg1.ZoomStepFraction = 0.1;
			this.PanelGraphing.Controls.Add(zg1);
			// Hover help is wired here because this control does not exist when
			// InitializeComponent wires the other handlers.
			zg1.MouseHover += new System.EventHandler(zg1_MouseHover);

			this.ResumeLayout();
		}

		/// <summary>
		/// This function sets/displays the passed player's stats.
		/// </summary>
		private bool SetPlayerStats(CPlayer player)
		{
			// Stats cover the span from this fixed early date up to the current moment.
			System.DateTime	startDate	= new System.DateTime(1754, 1, 1);
			System.DateTime endDate		= System.DateTime.Now;

			// All displayed values come from this one stats object, which is built from the
			// player's ID and the shared database for that date range.
			CPlayerStats	playerStats	= new CPlayerStats(player.PlayerID, database, startDate, endDate);

			// Display player stats
			
			if(player.Handicap != null)
			{
				// One decimal place, so a handicap of 12.345 shows as "12.3".
				LblHandicap.Text = player.Handicap.Value.ToString("n1");
			}
			else
			{
				LblHandicap.Text = "n/a";
			}

			LblNumRounds.Text = playerStats.RoundsPlayed.ToString();

			if(playerStats.AverageRound != null)
			{
				// Two decimal places, so an average of 84.5 shows as "84.50".
				LblAvgRound.Text	= playerStats.AverageRound.Value.ToString("n2");
			}
			else
			{
				LblAvgRound.Text	= "n/a";
			}

			if(playerStats.BestRound != null)
			{
				string temp = playerStats.BestRound.Value.ToString() + " (";
				// Only positive values get a "+", because negative values already carry their own
				// minus sign. A best of 72 shows as "72 (+3)", "72 (-1)" or "72 (0)".
				temp += (playerStats.BestRoundInRelationToPar > 0 && playerStats.BestRoundInRelationToPar != null  ? "+" : "");
				temp += playerStats.BestRoundInRelationToPar.ToString() + ")";
				LblBestRound.Text = temp;
			}
			else
			{
				LblBestRound.Text	= "n/a";
			}

			// The caller uses this result to choose between drawing the graph and showing the "no
			// rounds" label.
			return (playerStats.RoundsPlayed > 0);
		}

		/// <summary>
		/// This function sets/displays the passed player's details.
		/// </summary>
		private void SetPlayerDetails(int index)
		{
			// Resets the portrait to the default picture first, so that picture remains when the
			// index is past the player list.
			CreateThumbnail("");

			// An index equal to players.Count, which the navigator can reach, takes the else
			// branch.
			if(index < players.Count)
			{
				int playerID			= ((CStringIDPair)players[index]).mID;
				CPlayer player	= database.GetPlayer(playerID);

				LabelName.Text = player.Forename + " " + player.Surname;
				bool canGraph = SetPlayerStats(player);

				// Create thumbnail
				string pictureFile = player.PicturePath;
				CreateThumbnail(pictureFile);

				// Set up graph
				if(canGraph == true)
				{
					SetHoleDetailsGraph(player.PlayerID);
				}
				else
				{
					// With no rounds there is no graph data, so the graph is hidden and the
					// explanatory label inside the panel is shown instead.
					zg1.Visible = false;
					LblGraphUnavailable.Visible = true;
				}
			}
			else
			{
				LabelName.Text = "";
				// Clears every stat label to "n/a" and hides the graph for the empty position.
				LblHandicap.Text = LblNumRounds.Text = LblAvgRound.Text = LblBestRound.Text = "n/a";
				zg1.Visible = false;
			}
		}

		/// <summary>
		/// This function sets/displays the individual hole score graph.
		/// </summary>
		private void SetHoleDetailsGraph(int playerID)
		{
			System.DateTime	startDate	= new System.DateTime(1754, 1, 1);
			System.DateTime endDate		= System.DateTime.Now;

			// Hole scores
			COptions			options				= new COptions();
			// Options are loaded into the new object before CGraphing is built, because CGraphing
			// is created from them.
			database.GetOptions(options);
			CGraphing			holeScoresGraph		= new CGraphing(database, options);
			CGraphData			holeScores			= holeScoresGraph.GetDataForGraph(CGraphing.GraphTypes.HOLESCORES, playerID, -1, -1, -1, -1, -1, startDate, endDate, true);
			CBarGraphPane		holeScoresBarGraphPane	= new CBarGraphPane();

			// Restores the graph after a player with no rounds had hidden it.
			LblGraphUnavailable.Visible = false;
			zg1.Visible = true;

			// The pane is attached to the control before LoadGraph, which receives the control.
			zg1.GraphPane = holeScoresBarGraphPane;
			zg1.GraphPane.Border.IsVisible = false;
			holeScoresBarGraphPane.LoadGraph(holeScores, zg1);

			// Title, font and fill settings are applied after the data has been loaded.
			zg1.GraphPane.Title.Text = "Individual Hole Scores";
			zg1.GraphPane.Legend.FontSpec.Size = 16;
			zg1.GraphPane.Title.FontSpec.Size = 18;

			zg1.GraphPane.XAxis.Scale.FontSpec.Size = 14;
			zg1.GraphPane.Fill	= new Fill(this.BackColor);
			RectangleF rect = new RectangleF(new PointF(0, 0), new SizeF(PanelGraphing.Size.Width, PanelGraphing.Size.Height));
			// Sizes the pane to the panel's current dimensions.
			zg1.GraphPane.ReSize(null, rect);

			// Requests a repaint so the new data is drawn.
			zg1.Invalidate();
		}

		/// <summary>
		/// This function creates a thumbnail of the picture passed as argument.
		/// </summary>
		private void CreateThumbnail(string filename)
		{
			// Centring keeps the scaled bitmap in the middle of the box.
			picBoxPortrait.SizeMode = PictureBoxSizeMode.CenterImage; 

			// An empty or null path, such as the reset call from SetPlayerDetails, falls back to
			// the default outline file.
			if(filename == null || filename.Length == 0)
			{
				filename = "personoutline.bmp";
			}

			try
			{
				// FromFile throws when the file is missing or not a readable image, which sends
				// control to the fallback below.
				Image image		= Image.FromFile(filename);

				// Determine size
				int width;
				int height;
				// The side that is longer against the box is fitted to it and the other side keeps
				// the aspect ratio. A 400x300 image in the 187x143 box becomes 187x140, and a
				// 200x180 or 300x400 image becomes 159x143 or 107x143.
				if(image.Width * picBoxPortrait.Height > image.Height * picBoxPortrait.Width)
				{
					width	= picBoxPortrait.Width;
					height	= Convert.ToInt32((image.Height * width)/(float)image.Width);
				}
				else
				{
					height	= picBoxPortrait.Height;
					width	= Convert.ToInt32((image.Width * height)/(float)image.Height);
				}

				// Create composite bitmap
				Bitmap compiledBitmap	= new Bitmap(width, height);
				// The source image is redrawn into a new bitmap of the computed size.
				Graphics graph			= Graphics.FromImage(compiledBitmap);
				graph.DrawImage(image, 0, 0, compiledBitmap.Width + 1, compiledBitmap.Height + 1);
				graph.Dispose();
				image.Dispose();

				// Display
				if(picBoxPortrait.Image != null) picBoxPortrait.Image.Dispose();
				picBoxPortrait.Image = compiledBitmap;
			}
			catch
			{
				try
				{
					// The fallback stretches the default picture to the full box size without
					// keeping its aspect ratio.
					Image image						= Image.FromFile("personoutline.bmp");	// Default file
					Bitmap compiledBitmap			= new Bitmap(picBoxPortrait.Width, picBoxPortrait.Height);
					Graphics graph					= Graphics.FromImage(compiledBitmap);
					graph.DrawImage(image, 0, 0, compiledBitmap.Width + 1, compiledBitmap.Height + 1);
					graph.Dispose();
					image.Dispose();
					if(picBoxPortrait.Image != null) picBoxPortrait.Image.Dispose();
					picBoxPortrait.Image			= compiledBitmap;
				}
				catch
				{
					// Reached only when the default picture cannot be loaded either; the box keeps
					// whatever image it had.
					MessageBox.Show("File missing or invalid format.", "Unable to load picture", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, and the base class
			// then disposes the form and its child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeading = new EnhancedLabel();
			this.picBoxPortrait = new System.Windows.Forms.PictureBox();
			this.PlayerNavigator = new System.Windows.Forms.HScrollBar();
			this.LabelName = new System.Windows.Forms.Label();
			this.PanelGraphing = new System.Windows.Forms.Panel();
			this.LblGraphUnavailable = new System.Windows.Forms.Label();
			this.LblNumRoundsHeading = new System.Windows.Forms.Label();
			this.LblNumRounds = new System.Windows.Forms.Label();
			this.LblAvgRound = new System.Windows.Forms.Label();
			this.LblAvgRoundHeading = new System.Windows.Forms.Label();
			this.LblBestRound = new System.Windows.Forms.Label();
			this.LblBestRoundHeading = new System.Windows.Forms.Label();
			this.LblHandicap = new System.Windows.Forms.Label();
			this.LblHandicapHeading = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPortrait)).BeginInit();
			this.PanelGraphing.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblHeading.Font = new Font("Verdana", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeading.BackGroundColour = System.Drawing.Color.Red;
			this.lblHeading.CurveWidthRatio = 80;
			this.lblHeading.ForeColor = System.Drawing.Color.Yellow;
			this.lblHeading.Location = new System.Drawing.Point(12, 9);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(373, 22);
			this.lblHeading.TabIndex = 0;
			this.lblHeading.Text = "Latest Player Stats";
			this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picBoxPortrait
			// 
			this.picBoxPortrait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picBoxPortrait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBoxPortrait.Location = new System.Drawing.Point(198, 80);
			this.picBoxPortrait.Name = "picBoxPortrait";
			this.picBoxPortrait.Size = new System.Drawing.Size(187, 143);
			this.picBoxPortrait.TabIndex = 1;
			this.picBoxPortrait.TabStop = false;
			// 
			// PlayerNavigator
			// 
			this.PlayerNavigator.LargeChange = 1;
			this.PlayerNavigator.Location = new System.Drawing.Point(182, 49);
			this.PlayerNavigator.Name = "PlayerNavigator";
			this.PlayerNavigator.Size = new System.Drawing.Size(33, 16);
			this.PlayerNavigator.TabIndex = 3;
			this.PlayerNavigator.ValueChanged += new System.EventHandler(this.PlayerNavigator_ValueChanged);
			// 
			// LabelName
			// 
			this.LabelName.AutoSize = true;
			this.LabelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelName.ForeColor = System.Drawing.Color.Red;
			this.LabelName.Location = new System.Drawing.Point(15, 80);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(67, 13);
			this.LabelName.TabIndex = 4;
			this.LabelName.Text = "Player Name";
			// 
			// PanelGraphing
			// 
			this.PanelGraphing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PanelGraphing.Controls.Add(this.LblGraphUnavailable);
			this.PanelGraphing.Location = new System.Drawing.Point(-2, 243);
			this.PanelGraphing.Name = "PanelGraphing";
			this.PanelGraphing.Size = new System.Drawing.Size(399, 254);
			this.PanelGraphing.TabIndex = 5;
			this.PanelGraphing.MouseHover += new System.EventHandler(this.PanelGraphing_MouseHover);
			// 
			// LblGraphUnavailable
			// 
			this.LblGraphUnavailable.AutoSize = true;
			this.LblGraphUnavailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblGraphUnavailable.Location = new System.Drawing.Point(62, 92);
			this.LblGraphUnavailable.Name = "LblGraphUnavailable";
			this.LblGraphUnavailable.Size = new System.Drawing.Size(257, 17);
			this.LblGraphUnavailable.TabIndex = 1;
			this.LblGraphUnavailable.Text = "Graph Unavailable - No Rounds Played";
			// 
			// LblNumRoundsHeading
			// 
			this.LblNumRoundsHeading.AutoSize = true;
			this.LblNumRoundsHeading.Location = new System.Drawing.Point(15, 108);
			this.LblNumRoundsHeading.Name = "LblNumRoundsHeading";
			this.LblNumRoundsHeading.Size = new System.Drawing.Size(85, 13);
			this.LblNumRoundsHeading.TabIndex = 6;
			this.LblNumRoundsHeading.Text = "Rounds Played :";
			// 
			// LblNumRounds
			// 
			this.LblNumRounds.AutoSize = true;
			this.LblNumRounds.Location = new System.Drawing.Point(107, 108);
			this.LblNumRounds.Name = "LblNumRounds";
			this.LblNumRounds.Size = new System.Drawing.Size(24, 13);
			this.LblNumRounds.TabIndex = 7;
			this.LblNumRounds.Text = "n/a";
			// 
			// LblAvgRound
			// 
			this.LblAvgRound.AutoSize = true;
			this.LblAvgRound.Location = new System.Drawing.Point(107, 130);
			this.LblAvgRound.Name = "LblAvgRound";
			this.LblAvgRound.Size = new System.Drawing.Size(24, 13);
			this.LblAvgRound.TabIndex = 9;
			this.LblAvgRound.Text = "n/a";
			// 
			// LblAvgRoundHeading
			// 
			this.LblAvgRoundHeading.AutoSize = true;
			this.LblAvgRoundHeading.Location = new System.Drawing.Point(15, 130);
			this.LblAvgRoundHeading.Name = "LblAvgRoundHeading";
			this.LblAvgRoundHeading.Size = new System.Drawing.Size(66, 13);
			this.LblAvgRoundHeading.TabIndex = 8;
			this.LblAvgRoundHeading.Text = "Avg. Score :";
			// 
			// LblBestRound
			// 
			this.LblBestRound.AutoSize = true;
			this.LblBestRound.Location = new System.Drawing.Point(107, 153);
			this.LblBestRound.Name = "LblBestRound";
			this.LblBestRound.Size = new System.Drawing.Size(24, 13);
			this.LblBestRound.TabIndex = 11;
			this.LblBestRound.Text = "n/a";
			// 
			// LblBestRoundHeading
			// 
			this.LblBestRoundHeading.AutoSize = true;
			this.LblBestRoundHeading.Location = new System.Drawing.Point(15, 153);
			this.LblBestRoundHeading.Name = "LblBestRoundHeading";
			this.LblBestRoundHeading.Size = new System.Drawing.Size(69, 13);
			this.LblBestRoundHeading.TabIndex = 10;
			this.LblBestRoundHeading.Text = "Best Round :";
			// 
			// LblHandicap
			// 
			this.LblHandicap.AutoSize = true;
			this.LblHandicap.Location = new System.Drawing.Point(107, 176);
			this.LblHandicap.Name = "LblHandicap";
			this.LblHandicap.Size = new System.Drawing.Size(24, 13);
			this.LblHandicap.TabIndex = 13;
			this.LblHandicap.Text = "n/a";
			// 
			// LblHandicapHeading
			// 
			this.LblHandicapHeading.AutoSize = true;
			this.LblHandicapHeading.Location = new System.Drawing.Point(15, 176);
			this.LblHandicapHeading.Name = "LblHandicapHeading";
			this.LblHandicapHeading.Size = new System.Drawing.Size(59, 13);
			this.LblHandicapHeading.TabIndex = 12;
			this.LblHandicapHeading.Text = "Handicap :";
			// 
			// HomepageStats
			// 
			this.ClientSize = new System.Drawing.Size(397, 499);
			this.Controls.Add(this.LblHandicap);
			this.Controls.Add(this.LblHandicapHeading);
			this.Controls.Add(this.LblBestRound);
			this.Controls.Add(this.LblBestRoundHeading);
			this.Controls.Add(this.LblAvgRound);
			this.Controls.Add(this.LblAvgRoundHeading);
			this.Controls.Add(this.LblNumRounds);
			this.Controls.Add(this.LblNumRoundsHeading);
			this.Controls.Add(this.PanelGraphing);
			this.Controls.Add(this.LabelName);
			this.Controls.Add(this.PlayerNavigator);
			this.Controls.Add(this.picBoxPortrait);
			this.Controls.Add(this.lblHeading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "HomepageStats";
			this.Text = "HomepageStats";
			this.MouseHover += new System.EventHandler(this.HomepageStats_MouseHover);
			((System.ComponentModel.ISupportInitialize)(this.picBoxPortrait)).EndInit();
			this.PanelGraphing.ResumeLayout(false);
			this.PanelGraphing.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	} // End of HomepageStats
} // End of namespace
