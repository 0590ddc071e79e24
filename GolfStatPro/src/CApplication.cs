namespace GolfStatPro
{
    // The application row of the database
    public class CApplication
    {
        private int databaseVersion;

        public int DatabaseVersion
        {
            get { return databaseVersion; }
            set { databaseVersion = value; }
        }
    }
}
