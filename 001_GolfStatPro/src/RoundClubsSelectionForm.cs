using System;
using System.Collections;
using System.Windows.Forms;

namespace GolfStatPro
{
    // SKELETON (issue 7)
    public class RoundClubsSelectionForm : Form
    {
        public ArrayList clubsList;
        public RoundClubsSelectionForm(ArrayList clubsInBag) { throw new NotImplementedException(); }
    }
}
