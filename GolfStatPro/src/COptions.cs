/*
 * Holds the user's default round-entry settings, the chosen handicap system and one graph colour
 * per score category, all as plain get/set properties. Nothing here checks, loads or saves the
 * values. Until they are set, the clubs list is null, the flags are false, the handicap system is
 * its enum's zero value and the colours are Color.Empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace GolfStatPro
{
	/// <summary>
	/// Holds the user's default settings and graph colours.
	/// </summary>
	public class COptions
	{
		#region Score Type Enumeration
		/// <summary>
		/// Categories run from best to worst against par, with OTHER taking any result outside the
		/// six named ones.
		/// </summary>
		public enum ScoreType
		{
			ALBATROSS, EAGLE, BIRDIE, PAR, BOGEY, DOUBLEBOGEY, OTHER
		}
		#endregion

		#region Private Fields
		//Defaults
		private ArrayList defaults_ClubsInBag;
		/// <summary>
		/// Each flag is stored exactly as assigned, and its default is false.
		/// </summary>
		private bool defaults_FairwayDrive;
		private bool defaults_SandShots;
		private bool defaults_RoughShots;
		private bool defaults_Drops;
		private bool defaults_Putts;
        private bool defaults_TeeOffClub;
        private bool defaults_CountToHandicap;

		private Constants.HandicapType handicapSystem;

		//Graph Colours
		private Color albatrossColour;
		/// <summary>
		/// There is one colour for each of the seven ScoreType values, paired by name.
		/// </summary>
		private Color eagleColour;
		private Color birdieColour;
		private Color parColour;
		private Color bogeyColour;
		private Color doubleBogeyColour;
		private Color otherColour;
		#endregion
		#region Public Accessors
        /// <summary>
        /// The list reference itself is returned and stored, so changes made through a caller's
        /// reference are shared with these options.
        /// </summary>
        public ArrayList Defaults_ClubsInBag { get { return defaults_ClubsInBag; } set { defaults_ClubsInBag = value; } }
        public bool Defaults_FairwayDrive { get { return defaults_FairwayDrive; } set { defaults_FairwayDrive = value; } }
        public bool Defaults_SandShots { get { return defaults_SandShots; } set { defaults_SandShots = value; } }
        public bool Defaults_RoughShots { get { return defaults_RoughShots; } set { defaults_RoughShots = value; } }
        public bool Defaults_Drops { get { return defaults_Drops; } set { defaults_Drops = value; } }
        public bool Defaults_Putts { get { return defaults_Putts; } set { defaults_Putts = value; } }
        public bool Defaults_TeeOffClub { get { return defaults_TeeOffClub; } set { defaults_TeeOffClub = value; } }
        public bool Defaults_CountToHandicap { get { return defaults_CountToHandicap; } set { defaults_CountToHandicap = value; } }
        public Constants.HandicapType HandicapSystem { get { return handicapSystem; } set { handicapSystem = value; } }
        public Color AlbatrossColour { get { return albatrossColour; } set { albatrossColour = value; } }
        public Color EagleColour { get { return eagleColour; } set { eagleColour = value; } }
        public Color BirdieColour { get { return birdieColour; } set { birdieColour = value; } }
        public Color ParColour { get { return parColour; } set { parColour = value; } }
        public Color BogeyColour { get { return bogeyColour; } set { bogeyColour = value; } }
        public Color DoubleBogeyColour { get { return doubleBogeyColour; } set { doubleBogeyColour = value; } }
        public Color OtherColour { get { return otherColour; } set { otherColour = value; } }
		#endregion
	}
}
