using System;
using System.IO;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    // The database and the trial file are the program's own: each collection that rewrites one
    // copies it aside before its first test and puts it back after its last (or deletes the
    // tests' file when there was none).
    public class KeptFile : IDisposable
    {
        private readonly string path;
        private readonly string aside;

        public KeptFile(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                aside = Path.GetTempFileName();
                File.Copy(path, aside, true);
            }
        }

        public void Dispose()
        {
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
            if (aside != null)
            {
                File.Copy(aside, path);
                File.Delete(aside);
            }
        }
    }

    public class KeptDatabase : KeptFile
    {
        public KeptDatabase() : base(DatabaseInitialisation.GetDatabaseFilename()) { }
    }

    public class KeptTrialFile : KeptFile
    {
        public KeptTrialFile() : base(CopyProtectionTests.TrialFile) { }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<KeptDatabase> { }

    [CollectionDefinition("Trial file")]
    public class TrialFileCollection : ICollectionFixture<KeptTrialFile> { }
}
