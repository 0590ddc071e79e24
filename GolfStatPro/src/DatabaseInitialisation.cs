using System;
using System.IO;

namespace GolfStatPro
{
	public class DatabaseInitialisation
	{
		//This will look for a currently existing database and create one if not there
		public static void InitDatabase()
		{
			string databaseFileName=GetDatabaseFilename();
			
			bool doesFileExist=File.Exists(databaseFileName);
			if (!doesFileExist)
				{
				// Copies the template from a relative path into the shared folder; a fresh copy
				// skips the upgrade loop.
				File.Copy("GOLFSTATSPRO.GDB", databaseFileName);
				return;
				}

			Database db=new Database();
			COptions options= new COptions();
			db.GetOptions(options);
			
			//Get a version of the database and check whether
			//the version is up to date
			CApplication app = db.GetApplication();
			
			//update the db according to the version
			while (app.DatabaseVersion < 3)
				{
				// Increment before upgrading, so each script is keyed by the version it produces;
				// a store at version 1 steps to 2 (no script), then 3 (runs the upgrade).
				app.DatabaseVersion += 1;
				UpdateDatabaseVersion(db, app.DatabaseVersion);
				}
					
			// Saves the new version only after every step finishes; if a script throws, the stored
			// version stays old and that step is retried on the next start.
			db.UpdateApplication(app);
			
		}
		public static string GetDatabaseFilename()
		{
			string databaseFileName=String.Empty;
			databaseFileName=Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			databaseFileName += @"\GOLFSTATSPRO.GDB";
			return databaseFileName;
		}
		private static void UpdateDatabaseVersion(Database db, int databaseVersion)
		{
			switch (databaseVersion)
				{
				case 3:
					UpgradeToVersion3(db);
					break;
				}
		}
		
		private static string ReadFromFile(string filename)
		{
			FileStream fileStream=new FileStream(filename, FileMode.Open, FileAccess.Read);
			StreamReader sr=new StreamReader(fileStream);
			string sql=sr.ReadToEnd();
			sr.Close();
			fileStream.Close();
			return sql;
		}
		private static void UpgradeToVersion3(Database db)
		{
			//Execute the SQL from the file
			string filename=@"GetRoundsPlayedData.DBU";
			// The script path is relative, so it resolves against the working directory.
			string sql= ReadFromFile(filename);
			db.UpgradeDB(sql);
		}
	}
}
