using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using GolfStatPro.Properties;

namespace GolfStatPro
{
	/// <summary>
	/// Shows the clubs in the bag, in club order, as buttons carrying the club's image and name.
	/// Clicking a club either reports it to the parent (single selection mode) or takes it out
	/// of the bag, unless it is a compulsory club.
	/// </summary>
	public class ClubBagControl : System.Windows.Forms.UserControl
	{
		public const int BagWidth = 228;
		public const int BagHeight = 274;
		public const int ClubsPerRow = 5;
		public const int StartLocationX = 4;
		public const int StartLocationY = 4;
		public const int ClubButtonWidth = 42;
		public const int ClubButtonHeight = 50;
		public const int XGap = 44;
		public const int YGap = 53;

		private ArrayList				bagClubDefs;
		private bool					singleSelMode;
		private ClubSelectionControl	parentCtrl;

		/// <param name="clubDefs">the CClubDefinitions of the clubs in the bag</param>
		/// <param name="singleSelectionMode">true to pick one club to hit with, false to edit the bag</param>
		/// <param name="parent">the control told of the club picked in single selection mode</param>
		public ClubBagControl(ArrayList clubDefs, bool singleSelectionMode, ClubSelectionControl parent)
		{
			this.Name = "ClubBagControl";
			this.Location = new Point(0, 0);
			this.Size = new Size(BagWidth, BagHeight);
			this.BackgroundImage = Resources.golfbag;
			this.BackgroundImageLayout = ImageLayout.Stretch;

			singleSelMode = singleSelectionMode;
			parentCtrl = parent;

			// A copy, so that the caller's list is left as it was given.
			bagClubDefs = new ArrayList();
			foreach(CClubDefinitions clubDef in clubDefs)
			{
				InsertInClubOrder(clubDef);
				AddClubButton(clubDef);
			}

			PositionClubs();
		}

		public void AddClubToBag(CClubDefinitions clubDef)
		{
			// A club already in the bag is left alone.
			if(FindClub(clubDef.ClubOrder) == null)
			{
				InsertInClubOrder(clubDef);
				AddClubButton(clubDef);

				PositionClubs();
			}
		}

		public ArrayList GenerateClubsList()
		{
			// The IDs of the clubs in the bag, in club order
			ArrayList clubsList = new ArrayList();

			foreach(CClubDefinitions clubDef in bagClubDefs)
			{
				clubsList.Add(clubDef.ClubOrder);
			}

			return clubsList;
		}

		private void bagClubButton_Click(object sender, System.EventArgs e)
		{
			CClubDefinitions clubDef = (CClubDefinitions)((Button)sender).Tag;

			if(singleSelMode)
			{
				parentCtrl.ClubSelected(clubDef.ClubOrder);
			}
			else if(!clubDef.CompulsoryClub)
			{
				bagClubDefs.Remove(clubDef);
				this.Controls.Remove((Button)sender);

				PositionClubs();
			}
		}

		private CClubDefinitions FindClub(int clubOrder)
		{
			foreach(CClubDefinitions clubDef in bagClubDefs)
			{
				if(clubDef.ClubOrder == clubOrder)
				{
					return clubDef;
				}
			}

			return null;
		}

		private void InsertInClubOrder(CClubDefinitions clubDef)
		{
			// Goes after every club with a lower or equal order
			int position = 0;

			while(position < bagClubDefs.Count && ((CClubDefinitions)bagClubDefs[position]).ClubOrder <= clubDef.ClubOrder)
			{
				position++;
			}

			bagClubDefs.Insert(position, clubDef);
		}

		private void AddClubButton(CClubDefinitions clubDef)
		{
			Button btn = new Button();

			btn.Image = clubDef.ClubImage;
			btn.ImageAlign = ContentAlignment.TopCenter;
			// The images are blank, so the club's name is shown under it
			btn.Text = Constants.ClubStrings[clubDef.ClubOrder];
			btn.TextAlign = ContentAlignment.BottomCenter;
			btn.Size = new Size(ClubButtonWidth, ClubButtonHeight);
			btn.BackColor = Color.Transparent;
			btn.FlatStyle = FlatStyle.Flat;
			btn.Tag = clubDef;

			btn.Click += new System.EventHandler(this.bagClubButton_Click);

			this.Controls.Add(btn);
		}

		private void PositionClubs()
		{
			// Five to a row, in the order of the bag list
			foreach(Control btn in this.Controls)
			{
				int i = bagClubDefs.IndexOf(btn.Tag);

				btn.Location = new Point(StartLocationX + (i % ClubsPerRow) * XGap, StartLocationY + (i / ClubsPerRow) * YGap);
			}
		}
	}
}
