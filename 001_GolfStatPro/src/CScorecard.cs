using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GolfStatPro
{
    // SKELETON (issue 5)
    public class CScorecard : UserControl
    {
        public enum ScorecardType { CARD_DESIGN, SCORE_ENTRY }
        public ArrayList tees_SSS = new ArrayList();
        public ArrayList tees_courseRatings = new ArrayList();
        public ArrayList tees_slopeRatings = new ArrayList();
        public CScorecard(ScorecardType type, COptions options) { }
        public bool ChangedSinceSave { get; set; }
        public int NumHoles { get; set; }
        public bool? FairwayDrive { get; set; }
        public bool? TeeOffClub { get; set; }
        public bool? SandShots { get; set; }
        public bool? RoughShots { get; set; }
        public bool? Drops { get; set; }
        public bool? Putts { get; set; }
        public bool UseHandicap { get; set; }
        public double? PlayerHandicap { get; set; }
        public ArrayList ClubsInBag { get; set; }
        public void SetupListView() { throw new NotImplementedException(); }
        public void AddTee(string name, Color colour, int? sss, double? courseRating, int? slopeRating) { throw new NotImplementedException(); }
        public void UpdateTee(string oldName, Color colour, string newName, int? sss, double? courseRating, int? slopeRating) { throw new NotImplementedException(); }
        public void RemoveTee(string name) { throw new NotImplementedException(); }
        public void ReadHoleDataFromCCourse(CCourse course) { throw new NotImplementedException(); }
        public bool WriteHoleDataToCCourse(CCourse course) { throw new NotImplementedException(); }
        public void ReadHoleDataFromCCourse(CCourse course, string teeName) { throw new NotImplementedException(); }
        public void AddStrokeInfoRows() { throw new NotImplementedException(); }
        public void UpdateSelectedTee(CCourse course, string teeName) { throw new NotImplementedException(); }
        public void UpdateFairwayDriveCheckBoxesForTee(CCourse course, string teeName) { throw new NotImplementedException(); }
        public void ReadRoundHoleDataFromCRound(CRound round) { throw new NotImplementedException(); }
        public bool WriteRoundHoleDataToCRound(CRound round, CCourse course) { throw new NotImplementedException(); }
        public void TabPressedOnEditableControl(bool backwards) { throw new NotImplementedException(); }
        public void EnterPressedOnEditableControl() { throw new NotImplementedException(); }
    }
}
