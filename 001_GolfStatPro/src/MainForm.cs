using System;
using System.Windows.Forms;

namespace GolfStatPro
{
    // SKELETON (issue 8)
    public class MainForm : Form
    {
        public delegate void DisplayHelpFunction(string helpFile);
        public MainForm() { throw new NotImplementedException(); }
    }
}
