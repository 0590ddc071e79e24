using System;
using System.Collections;
using System.Data;

namespace GolfStatPro
{
    // SKELETON (issue 4): to be filled in with the Firebird data layer
    public class Database
    {
        public Database() { }
        public static bool ConvertBool(object value) { throw new NotImplementedException(); }
        public DataSet ExecuteStoredProc(string procName, object[] values, string[] names, SqlDbType[] types) { throw new NotImplementedException(); }
        public void GetOptions(COptions options) { throw new NotImplementedException(); }
        public void UpdateOptions(COptions options) { throw new NotImplementedException(); }
        public CApplication GetApplication() { throw new NotImplementedException(); }
        public void UpdateApplication(CApplication app) { throw new NotImplementedException(); }
        public void UpgradeDB(string sql) { throw new NotImplementedException(); }
        public ArrayList GetExistingPlayers() { throw new NotImplementedException(); }
        public ArrayList GetExistingCourses() { throw new NotImplementedException(); }
        public ArrayList GetExistingRounds() { throw new NotImplementedException(); }
        public CPlayer GetPlayer(int playerID) { throw new NotImplementedException(); }
        public void UpdatePlayer(CPlayer player) { throw new NotImplementedException(); }
        public CCourse GetCourse(int courseID) { throw new NotImplementedException(); }
        public void UpdateCourse(CCourse course) { throw new NotImplementedException(); }
        public void DeleteCourse(int courseID) { throw new NotImplementedException(); }
        public void DeleteHole(int holeID) { throw new NotImplementedException(); }
        public void DeleteTee(int teeID) { throw new NotImplementedException(); }
        public void DeleteRoundsPlayedOnCourse(int courseID) { throw new NotImplementedException(); }
        public void DeleteRoundsPlayedOnTee(int teeID) { throw new NotImplementedException(); }
        public CRound GetRound(int roundID) { throw new NotImplementedException(); }
        public void UpdateRound(CRound round) { throw new NotImplementedException(); }
        public void DeleteRound(int roundID) { throw new NotImplementedException(); }
        public void DeleteHoleScore(int holeScoreID) { throw new NotImplementedException(); }
    }
}
