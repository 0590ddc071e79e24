using System;
using System.Collections;
using System.Windows.Forms;

namespace GolfStatPro
{
    // SKELETON (issue 7)
    public class ClubBagControl : UserControl
    {
        public ClubBagControl(ArrayList clubDefs, bool singleSelectionMode, ClubSelectionControl parent) { }
        public void AddClubToBag(CClubDefinitions clubDef) { throw new NotImplementedException(); }
        public ArrayList GenerateClubsList() { throw new NotImplementedException(); }
    }
}
