using System;
using System.Windows.Forms;

namespace GolfStatPro
{
    // SKELETON (issue 8)
    public class RegisterScreen : Form
    {
        public RegisterScreen() { throw new NotImplementedException(); }
    }
}
