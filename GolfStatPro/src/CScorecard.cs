using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GolfStatPro
{
    /// <summary>
    /// The scorecard of the course screen (CARD_DESIGN: par, length and stroke index rows for every
    /// tee) and of the round screen (SCORE_ENTRY: one tee's rows, the scores and the stroke info).
    /// Every row is kept in a ScorecardRow, shown or not, and the ListView is rebuilt from the rows
    /// that are shown. Cells are edited in place by a CEditCtrl, or a ComboBox for the choices.
    /// </summary>
    public class CScorecard : UserControl
    {
        public enum ScorecardType { CARD_DESIGN, SCORE_ENTRY }

        /// <summary>
        /// PAR, LENGTH and STROKE_INDEX rows come first, three to a tee in the order the tees were
        /// added, so the tee of row i is i / 3.
        /// </summary>
        private enum RowType { PAR, LENGTH, STROKE_INDEX, SCORE, PUTTS, FAIRWAY_DRIVE, TEE_OFF_CLUB, SAND, ROUGH, DROPS, NETSCORE }

        private static readonly string[] captions = { "Par", "Length", "Stroke Index", "Score", "Putts",
            "Fairway Drive", "Tee-Off Club", "Sand Shots", "Rough Shots", "Drops", "Net Score" };

        private class ScorecardRow
        {
            public RowType type;
            // one text per hole, 18 kept so that a 9 hole card keeps the back nine
            public string[] cells = new string[18];

            public ScorecardRow(RowType rowType)
            {
                type = rowType;
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = "";
                }
            }
        }

        // parallel to the tees in the order added
        public ArrayList tees_SSS = new ArrayList();
        public ArrayList tees_courseRatings = new ArrayList();
        public ArrayList tees_slopeRatings = new ArrayList();
        private ArrayList teeNames = new ArrayList();
        private ArrayList teeColours = new ArrayList();

        private ScorecardType cardType;
        private COptions options;
        private ListView listView;
        private CEditCtrl editBox;
        private ComboBox choiceBox;
        private ArrayList rows = new ArrayList();
        // the cell being edited; editRow is null when no editor is open
        private ScorecardRow editRow;
        private int editHole;
        private Control editor;

        private int numHoles = 18;
        private bool? fairwayDrive;
        private bool? teeOffClub;
        private bool? sandShots;
        private bool? roughShots;
        private bool? drops;
        private bool? putts;
        private bool useHandicap;
        private double? playerHandicap;
        private ArrayList clubsInBag = new ArrayList();

        public CScorecard(ScorecardType type, COptions options)
        {
            cardType = type;
            this.options = options;

            listView = new ListView();
            listView.View = View.Details;
            listView.GridLines = true;
            listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView.Dock = DockStyle.Fill;
            listView.MouseUp += new MouseEventHandler(OnListViewMouseUp);

            editBox = new CEditCtrl(this);
            editBox.Visible = false;
            editBox.Leave += new EventHandler(OnEditorLeave);

            // Tab and Enter reach KeyDown only once PreviewKeyDown marks Tab as an input key.
            choiceBox = new ComboBox();
            choiceBox.DropDownStyle = ComboBoxStyle.DropDownList;
            choiceBox.Visible = false;
            choiceBox.PreviewKeyDown += new PreviewKeyDownEventHandler(OnChoicePreviewKeyDown);
            choiceBox.KeyDown += new KeyEventHandler(OnChoiceKeyDown);
            choiceBox.Leave += new EventHandler(OnEditorLeave);

            Controls.Add(editBox);
            Controls.Add(choiceBox);
            Controls.Add(listView);
            SetupColumns();
            SetupListView();
        }

        public bool ChangedSinceSave { get; set; }

        /// <summary>
        /// 9 or 18; shows that many hole columns.
        /// </summary>
        public int NumHoles
        {
            get { return numHoles; }
            set
            {
                CloseEditor(true);
                numHoles = value;
                SetupColumns();
                RefreshListView();
            }
        }

        // Each stroke info row is shown while its flag is true.
        public bool? FairwayDrive { get { return fairwayDrive; } set { fairwayDrive = value; RefreshListView(); } }
        public bool? TeeOffClub { get { return teeOffClub; } set { teeOffClub = value; RefreshListView(); } }
        public bool? SandShots { get { return sandShots; } set { sandShots = value; RefreshListView(); } }
        public bool? RoughShots { get { return roughShots; } set { roughShots = value; RefreshListView(); } }
        public bool? Drops { get { return drops; } set { drops = value; RefreshListView(); } }
        public bool? Putts { get { return putts; } set { putts = value; RefreshListView(); } }

        /// <summary>
        /// Shows the net score row and has WriteRoundHoleDataToCRound work out the net scores.
        /// </summary>
        public bool UseHandicap { get { return useHandicap; } set { useHandicap = value; RefreshListView(); } }
        public double? PlayerHandicap { get { return playerHandicap; } set { playerHandicap = value; RefreshListView(); } }

        /// <summary>
        /// Club IDs (indexes into Constants.ClubStrings) offered in the tee-off club cells.
        /// </summary>
        public ArrayList ClubsInBag { get { return clubsInBag; } set { clubsInBag = value; } }

        /// <summary>
        /// Clears the card of tees and values; a score entry card starts with its score row.
        /// </summary>
        public void SetupListView()
        {
            CloseEditor(false);
            rows.Clear();
            teeNames.Clear();
            teeColours.Clear();
            tees_SSS.Clear();
            tees_courseRatings.Clear();
            tees_slopeRatings.Clear();
            if (cardType == ScorecardType.SCORE_ENTRY)
            {
                rows.Add(new ScorecardRow(RowType.SCORE));
            }
            RefreshListView();
        }

        public void AddTee(string name, Color colour, int? sss, double? courseRating, int? slopeRating)
        {
            CloseEditor(true);
            rows.InsertRange(teeNames.Count * 3, new ScorecardRow[] { new ScorecardRow(RowType.PAR),
                new ScorecardRow(RowType.LENGTH), new ScorecardRow(RowType.STROKE_INDEX) });
            teeNames.Add(name);
            teeColours.Add(colour);
            tees_SSS.Add(sss);
            tees_courseRatings.Add(courseRating);
            tees_slopeRatings.Add(slopeRating);
            RefreshListView();
        }

        public void UpdateTee(string oldName, Color colour, string newName, int? sss, double? courseRating, int? slopeRating)
        {
            int t = teeNames.IndexOf(oldName);
            if (t >= 0)
            {
                teeNames[t] = newName;
                teeColours[t] = colour;
                tees_SSS[t] = sss;
                tees_courseRatings[t] = courseRating;
                tees_slopeRatings[t] = slopeRating;
                RefreshListView();
            }
        }

        public void RemoveTee(string name)
        {
            int t = teeNames.IndexOf(name);
            if (t >= 0)
            {
                CloseEditor(true);
                rows.RemoveRange(t * 3, 3);
                teeNames.RemoveAt(t);
                teeColours.RemoveAt(t);
                tees_SSS.RemoveAt(t);
                tees_courseRatings.RemoveAt(t);
                tees_slopeRatings.RemoveAt(t);
                RefreshListView();
            }
        }

        /// <summary>
        /// Course design: fills every tee's rows from the course, tee t from HoleTees[t].
        /// </summary>
        public void ReadHoleDataFromCCourse(CCourse course)
        {
            for (int t = 0; t < teeNames.Count; t++)
            {
                FillTeeRows(course, t, t);
            }
            RefreshListView();
        }

        /// <summary>
        /// Writes the card into the course: its tees by position, then NumHoles holes with a
        /// CHoleTee per tee. Existing tees, holes and hole tees are updated in place so they keep
        /// their IDs. Returns false, after a message, when a par is missing or not a whole number.
        /// </summary>
        public bool WriteHoleDataToCCourse(CCourse course)
        {
            CloseEditor(true);
            for (int t = 0; t < teeNames.Count; t++)
            {
                for (int h = 0; h < numHoles; h++)
                {
                    int par;
                    if (!Int32.TryParse(RowAt(t * 3).cells[h], out par))
                    {
                        MessageBox.Show("A whole number par must be entered for hole " + (h + 1) + " from the " +
                            teeNames[t] + " tee.", "Golf Stats Pro Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            for (int t = 0; t < teeNames.Count; t++)
            {
                CTee tee = (t < course.tees.Count) ? (CTee)course.tees[t] : new CTee();
                if (t >= course.tees.Count)
                {
                    course.tees.Add(tee);
                }
                tee.Name = (string)teeNames[t];
                tee.TeeColour = (Color)teeColours[t];
                tee.StandardScratchScore = (int?)tees_SSS[t];
                tee.CourseRating = (double?)tees_courseRatings[t];
                tee.SlopeRating = (int?)tees_slopeRatings[t];
                tee.Par = (int)Sum(RowAt(t * 3));
                tee.Length = Sum(RowAt(t * 3 + 1));
            }

            for (int h = 0; h < numHoles; h++)
            {
                CHole hole = (h < course.holes.Count) ? (CHole)course.holes[h] : new CHole();
                if (h >= course.holes.Count)
                {
                    course.holes.Add(hole);
                }
                hole.Number = h + 1;
                for (int t = 0; t < teeNames.Count; t++)
                {
                    CHoleTee holeTee = (t < hole.HoleTees.Count) ? (CHoleTee)hole.HoleTees[t] : new CHoleTee();
                    if (t >= hole.HoleTees.Count)
                    {
                        hole.HoleTees.Add(holeTee);
                    }
                    holeTee.Tee = (CTee)course.tees[t];
                    holeTee.Par = Int32.Parse(RowAt(t * 3).cells[h]);
                    holeTee.Length = Number(RowAt(t * 3 + 1).cells[h]);
                    holeTee.StrokeIndex = Number(RowAt(t * 3 + 2).cells[h]);
                }
                // tees removed from the card
                hole.HoleTees.RemoveRange(teeNames.Count, hole.HoleTees.Count - teeNames.Count);
            }
            return true;
        }

        /// <summary>
        /// Score entry: shows the named tee's par, length and stroke index (the tee given to
        /// AddTee) above the empty score cells.
        /// </summary>
        public void ReadHoleDataFromCCourse(CCourse course, string teeName)
        {
            FillTeeRows(course, course.tees.IndexOf(course.GetTee(teeName)), 0);
            RefreshListView();
        }

        /// <summary>
        /// Adds the stroke info rows below the scores, and the net score row.
        /// </summary>
        public void AddStrokeInfoRows()
        {
            foreach (RowType type in new RowType[] { RowType.PUTTS, RowType.FAIRWAY_DRIVE, RowType.TEE_OFF_CLUB,
                RowType.SAND, RowType.ROUGH, RowType.DROPS, RowType.NETSCORE })
            {
                rows.Add(new ScorecardRow(type));
            }
            RefreshListView();
        }

        /// <summary>
        /// Shows another tee of the course in place of the card's tee; the scores stay.
        /// </summary>
        public void UpdateSelectedTee(CCourse course, string teeName)
        {
            CloseEditor(true);
            CTee tee = course.GetTee(teeName);
            teeNames[0] = tee.Name.Trim();
            teeColours[0] = tee.TeeColour;
            tees_SSS[0] = tee.StandardScratchScore;
            tees_courseRatings[0] = tee.CourseRating;
            tees_slopeRatings[0] = tee.SlopeRating;
            FillTeeRows(course, course.tees.IndexOf(tee), 0);
            RefreshListView();
        }

        /// <summary>
        /// A par 3 has no fairway drive: its cell is emptied and can no longer be edited. Call
        /// after UpdateSelectedTee has shown the tee's pars.
        /// </summary>
        public void UpdateFairwayDriveCheckBoxesForTee(CCourse course, string teeName)
        {
            ScorecardRow fairwayRow = Row(RowType.FAIRWAY_DRIVE);
            int t = course.tees.IndexOf(course.GetTee(teeName));
            for (int h = 0; h < numHoles && h < course.holes.Count; h++)
            {
                if (((CHoleTee)((CHole)course.holes[h]).HoleTees[t]).Par == 3)
                {
                    fairwayRow.cells[h] = "";
                }
            }
            RefreshListView();
        }

        /// <summary>
        /// Shows a stored round's scores and stroke info, hole i from round.holes[i].
        /// </summary>
        public void ReadRoundHoleDataFromCRound(CRound round)
        {
            for (int h = 0; h < numHoles && h < round.holes.Count; h++)
            {
                CHoleScore holeScore = (CHoleScore)round.holes[h];
                Row(RowType.SCORE).cells[h] = holeScore.Score.ToString();
                Row(RowType.PUTTS).cells[h] = Convert.ToString(holeScore.Putts);
                Row(RowType.FAIRWAY_DRIVE).cells[h] = (holeScore.FairwayDrive == null || IsPar3(h)) ? "" :
                    ((bool)holeScore.FairwayDrive ? "Yes" : "No");
                Row(RowType.TEE_OFF_CLUB).cells[h] = (holeScore.TeeOffClub == null) ? "" :
                    Constants.ClubStrings[(int)holeScore.TeeOffClub];
                Row(RowType.SAND).cells[h] = Convert.ToString(holeScore.BunkerShots);
                Row(RowType.ROUGH).cells[h] = Convert.ToString(holeScore.RoughShots);
                Row(RowType.DROPS).cells[h] = Convert.ToString(holeScore.Drops);
            }
            RefreshListView();
        }

        /// <summary>
        /// Writes one CHoleScore per hole into round.holes (existing ones keep their IDs), the
        /// total and, counting to handicap with a handicap known, the net scores. A tracked count
        /// left empty is 0, a fairway not marked "Yes" (and every par 3) false; stats not tracked
        /// are null. Returns false, after a message, when a score is missing or below 1.
        /// </summary>
        public bool WriteRoundHoleDataToCRound(CRound round, CCourse course)
        {
            CloseEditor(true);
            for (int h = 0; h < numHoles; h++)
            {
                int score;
                if (!Int32.TryParse(Row(RowType.SCORE).cells[h], out score) || score <= 0)
                {
                    MessageBox.Show("A score of a whole number above zero must be entered for hole " + (h + 1) + ".",
                        "Golf Stats Pro Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            int? handicap = RoundHandicap();
            int total = 0;
            for (int h = 0; h < numHoles; h++)
            {
                CHoleScore holeScore = (h < round.holes.Count) ? (CHoleScore)round.holes[h] : new CHoleScore();
                if (h >= round.holes.Count)
                {
                    round.holes.Add(holeScore);
                }
                holeScore.Hole = (CHole)course.holes[h];
                holeScore.Score = Int32.Parse(Row(RowType.SCORE).cells[h]);
                total += holeScore.Score;
                holeScore.NetScore = (handicap == null) ? null : (int?)(holeScore.Score - HandicapStrokes((int)handicap, h));

                holeScore.Putts = (putts == true) ? Count(RowType.PUTTS, h) : null;
                holeScore.FairwayDrive = (fairwayDrive == true) ?
                    (bool?)(Row(RowType.FAIRWAY_DRIVE).cells[h] == "Yes" && !IsPar3(h)) : null;
                string club = Row(RowType.TEE_OFF_CLUB).cells[h];
                holeScore.TeeOffClub = (teeOffClub == true && club.Length > 0) ?
                    (int?)Array.IndexOf(Constants.ClubStrings, club) : null;
                holeScore.BunkerShots = (sandShots == true) ? Count(RowType.SAND, h) : null;
                holeScore.RoughShots = (roughShots == true) ? Count(RowType.ROUGH, h) : null;
                holeScore.Drops = (drops == true) ? Count(RowType.DROPS, h) : null;
            }
            round.TotalScore = total;
            round.NetScore = (handicap == null) ? null : (int?)(total - (int)handicap);
            return true;
        }

        /// <summary>
        /// Called by CEditCtrl: stores the cell and opens the next (or previous) editable cell,
        /// along the row and on to the next row, wrapping at the end of the card.
        /// </summary>
        public void TabPressedOnEditableControl(bool backwards)
        {
            ScorecardRow row = editRow;
            int hole = editHole;
            CloseEditor(true);
            ArrayList shown = new ArrayList();
            foreach (ListViewItem item in listView.Items)
            {
                shown.Add(item.Tag);
            }
            int count = shown.Count * numHoles;
            int pos = shown.IndexOf(row) * numHoles + hole;
            for (int i = 1; row != null && i <= count; i++)
            {
                int p = ((pos + (backwards ? -i : i)) % count + count) % count;
                if (IsEditable((ScorecardRow)shown[p / numHoles], p % numHoles))
                {
                    StartEdit((ScorecardRow)shown[p / numHoles], p % numHoles);
                    return;
                }
            }
        }

        /// <summary>
        /// Called by CEditCtrl: stores the cell and closes the editor.
        /// </summary>
        public void EnterPressedOnEditableControl()
        {
            CloseEditor(true);
            listView.Focus();
        }

        private void SetupColumns()
        {
            listView.Columns.Clear();
            listView.Columns.Add("Hole", 140, HorizontalAlignment.Left);
            for (int h = 1; h <= numHoles; h++)
            {
                listView.Columns.Add(h.ToString(), 27, HorizontalAlignment.Center);
            }
            listView.Columns.Add("Total", 45, HorizontalAlignment.Center);
        }

        private ScorecardRow RowAt(int index)
        {
            return (ScorecardRow)rows[index];
        }

        // the first row of that type, null when the card has none
        private ScorecardRow Row(RowType type)
        {
            foreach (ScorecardRow row in rows)
            {
                if (row.type == type)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies par, length and stroke index of course tee courseTee into the rows of card tee
        /// cardTee.
        /// </summary>
        private void FillTeeRows(CCourse course, int courseTee, int cardTee)
        {
            for (int h = 0; h < numHoles && h < course.holes.Count; h++)
            {
                CHoleTee holeTee = (CHoleTee)((CHole)course.holes[h]).HoleTees[courseTee];
                RowAt(cardTee * 3).cells[h] = holeTee.Par.ToString();
                RowAt(cardTee * 3 + 1).cells[h] = Convert.ToString(holeTee.Length);
                RowAt(cardTee * 3 + 2).cells[h] = Convert.ToString(holeTee.StrokeIndex);
            }
        }

        private static int? Number(string text)
        {
            int value;
            return Int32.TryParse(text, out value) ? (int?)value : null;
        }

        // the tracked count of a stat cell, 0 when empty
        private int? Count(RowType type, int hole)
        {
            return Number(Row(type).cells[hole]) ?? 0;
        }

        // total of a row's whole numbers, null when it has none
        private int? Sum(ScorecardRow row)
        {
            int? sum = null;
            for (int h = 0; h < numHoles; h++)
            {
                int? value = Number(row.cells[h]);
                if (value != null)
                {
                    sum = (sum ?? 0) + value;
                }
            }
            return sum;
        }

        // the par of the card's first tee
        private int? ParOf(int hole)
        {
            ScorecardRow parRow = Row(RowType.PAR);
            return (parRow == null) ? null : Number(parRow.cells[hole]);
        }

        private bool IsPar3(int hole)
        {
            return cardType == ScorecardType.SCORE_ENTRY && ParOf(hole) == 3;
        }

        /// <summary>
        /// The handicap rounded to a whole number, or null when net scores are not wanted or the
        /// handicap is unknown.
        /// </summary>
        private int? RoundHandicap()
        {
            if (!useHandicap || playerHandicap == null)
            {
                return null;
            }
            return (int)Math.Round((double)playerHandicap, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Strokes a hole receives: the handicap spread over the holes by stroke index. With 20 on
        /// 18 holes every hole gets 1 and stroke indexes 1 and 2 one more; with -2 (a plus
        /// handicap) stroke indexes 17 and 18 give one back.
        /// </summary>
        private int HandicapStrokes(int handicap, int hole)
        {
            int strokes = handicap / numHoles;
            int rest = handicap % numHoles;
            int? strokeIndex = Number(Row(RowType.STROKE_INDEX).cells[hole]);
            if (strokeIndex != null && strokeIndex <= rest)
            {
                strokes++;
            }
            if (strokeIndex != null && strokeIndex > numHoles + rest)
            {
                strokes--;
            }
            return strokes;
        }

        private bool IsShown(ScorecardRow row)
        {
            switch (row.type)
            {
                case RowType.PUTTS: return putts == true;
                case RowType.FAIRWAY_DRIVE: return fairwayDrive == true;
                case RowType.TEE_OFF_CLUB: return teeOffClub == true;
                case RowType.SAND: return sandShots == true;
                case RowType.ROUGH: return roughShots == true;
                case RowType.DROPS: return drops == true;
                case RowType.NETSCORE: return useHandicap;
            }
            return true;
        }

        // design cards edit the tee rows, score entry cards the score and stroke info rows
        private bool IsEditable(ScorecardRow row, int hole)
        {
            bool teeRow = (row.type <= RowType.STROKE_INDEX);
            return (teeRow == (cardType == ScorecardType.CARD_DESIGN)) && row.type != RowType.NETSCORE &&
                !(row.type == RowType.FAIRWAY_DRIVE && IsPar3(hole));
        }

        private Color ScoreColour(int hole)
        {
            int? score = Number(Row(RowType.SCORE).cells[hole]);
            int? par = ParOf(hole);
            if (score == null || par == null)
            {
                return listView.BackColor;
            }
            switch ((int)(score - par))
            {
                case -3: return options.AlbatrossColour;
                case -2: return options.EagleColour;
                case -1: return options.BirdieColour;
                case 0: return options.ParColour;
                case 1: return options.BogeyColour;
                case 2: return options.DoubleBogeyColour;
            }
            return options.OtherColour;
        }

        /// <summary>
        /// Rebuilds the ListView from the rows shown, with the net scores and the totals.
        /// </summary>
        private void RefreshListView()
        {
            int? handicap = RoundHandicap();
            ScorecardRow netRow = Row(RowType.NETSCORE);
            if (netRow != null)
            {
                for (int h = 0; h < numHoles; h++)
                {
                    int? score = Number(Row(RowType.SCORE).cells[h]);
                    netRow.cells[h] = (score == null || handicap == null) ? "" :
                        (score - HandicapStrokes((int)handicap, h)).ToString();
                }
            }

            listView.BeginUpdate();
            listView.Items.Clear();
            for (int i = 0; i < rows.Count; i++)
            {
                ScorecardRow row = RowAt(i);
                if (!IsShown(row))
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(captions[(int)row.type]);
                item.UseItemStyleForSubItems = false;
                item.Tag = row;
                if (row.type <= RowType.STROKE_INDEX)
                {
                    item.Text = teeNames[i / 3] + " " + item.Text;
                    item.ForeColor = (Color)teeColours[i / 3];
                }
                for (int h = 0; h < numHoles; h++)
                {
                    ListViewItem.ListViewSubItem cell = item.SubItems.Add(row.cells[h]);
                    if (row.type == RowType.SCORE)
                    {
                        cell.BackColor = ScoreColour(h);
                    }
                }
                string total = "";
                if (row.type == RowType.NETSCORE)
                {
                    int? scores = Sum(Row(RowType.SCORE));
                    total = (scores == null || handicap == null) ? "" : (scores - handicap).ToString();
                }
                else if (row.type != RowType.STROKE_INDEX && row.type != RowType.FAIRWAY_DRIVE && row.type != RowType.TEE_OFF_CLUB)
                {
                    total = Convert.ToString(Sum(row));
                }
                item.SubItems.Add(total);
                listView.Items.Add(item);
            }
            listView.EndUpdate();
        }

        private void OnListViewMouseUp(object sender, MouseEventArgs e)
        {
            foreach (ListViewItem item in listView.Items)
            {
                for (int h = 0; h < numHoles; h++)
                {
                    if (item.SubItems[h + 1].Bounds.Contains(e.X, e.Y))
                    {
                        StartEdit((ScorecardRow)item.Tag, h);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Lays the editor over the cell: a yes/no choice for a fairway drive, the clubs in the bag
        /// for the tee-off club, otherwise a CEditCtrl.
        /// </summary>
        private void StartEdit(ScorecardRow row, int hole)
        {
            CloseEditor(true);
            if (!IsEditable(row, hole))
            {
                return;
            }
            ListViewItem cellItem = null;
            foreach (ListViewItem item in listView.Items)
            {
                if (item.Tag == row)
                {
                    cellItem = item;
                }
            }
            string text = row.cells[hole];
            if (row.type == RowType.FAIRWAY_DRIVE || row.type == RowType.TEE_OFF_CLUB)
            {
                choiceBox.Items.Clear();
                choiceBox.Items.Add("");
                if (row.type == RowType.FAIRWAY_DRIVE)
                {
                    choiceBox.Items.AddRange(new string[] { "Yes", "No" });
                }
                else
                {
                    foreach (int club in clubsInBag)
                    {
                        if (club >= 0)
                        {
                            choiceBox.Items.Add(Constants.ClubStrings[club]);
                        }
                    }
                }
                // a stored club no longer in the bag stays selectable
                if (choiceBox.Items.IndexOf(text) < 0)
                {
                    choiceBox.Items.Add(text);
                }
                choiceBox.SelectedItem = text;
                editor = choiceBox;
            }
            else
            {
                editBox.Text = text;
                editBox.SelectAll();
                editor = editBox;
            }
            Rectangle bounds = cellItem.SubItems[hole + 1].Bounds;
            bounds.Offset(listView.Location);
            if (editor == choiceBox)
            {
                // wide enough to show a club name beside the drop-down button
                bounds.Width = Math.Max(bounds.Width, 60);
            }
            editor.Bounds = bounds;
            editRow = row;
            editHole = hole;
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
        }

        /// <summary>
        /// Hides the editor, first storing its text in the cell when store is set.
        /// </summary>
        private void CloseEditor(bool store)
        {
            if (editRow == null)
            {
                return;
            }
            // cleared first, as hiding the editor raises its Leave event
            ScorecardRow row = editRow;
            editRow = null;
            string text = editor.Text.Trim();
            if (store && row.cells[editHole] != text)
            {
                row.cells[editHole] = text;
                ChangedSinceSave = true;
            }
            // focus goes to the list first: hiding the focused editor would leave Mono to move the
            // focus later, away from the next cell's editor
            if (editor.ContainsFocus)
            {
                listView.Focus();
            }
            editor.Visible = false;
            RefreshListView();
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            CloseEditor(true);
        }

        private void OnChoicePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
            }
        }

        private void OnChoiceKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                TabPressedOnEditableControl(e.Shift);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                EnterPressedOnEditableControl();
                e.Handled = true;
            }
        }
    }
}
