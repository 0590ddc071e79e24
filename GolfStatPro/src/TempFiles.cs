using System.IO;
using System.Windows.Forms;

namespace GolfStatPro
{
    // Class to manage temp files, such as score chart
    class TempFiles
    {
        /// <summary>
        /// Kept under the working directory, not the system temp path, so the location follows
        /// where the process was started.
        /// </summary>
        private const string TempFolder = "gprotmp";

        public static void EmptyTempFolder()
        {
            // Function to empty the temp folder
            string path = GetTempFolder();
            // GetTempFolder has just created the folder, so this check is always true unless
            // another process removes it meanwhile.
            if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path);
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch { } // do nothing if fails
                }
            }
        }

        public static string GetTempFolder()
        {
            // Makes the temp folder in the current directory if doesn't exist
            string path = Directory.GetCurrentDirectory(); // current working directory
            // Trailing separator lets callers append a file name directly.
            string tempPath = path + "\\" + TempFolder + "\\";
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            return tempPath;
        }

        public static string GetRandomFilename(string ext)
        {
            // The random name's own extension is replaced; ext may be given with or without a
            // leading dot.
            string strFilename = Path.ChangeExtension(Path.GetRandomFileName(), ext);
            return strFilename;
        }
    }
}
