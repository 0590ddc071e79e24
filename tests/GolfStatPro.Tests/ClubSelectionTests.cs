/*
 * Tests the club picker control and the round's club dialog by searching their control trees for
 * buttons whose Tag is a CClubDefinitions. Each test clicks those buttons with PerformClick and
 * reads back the club list that results. FindButton searches every nested level, but Find checks
 * only direct children, matching on Text or Name. GolfEvents.ClubSelectionMadeEvent is static, so
 * the handler one test adds is removed in a finally block to keep it out of other tests.
 */
using System.Collections;
using System.Windows.Forms;
using GolfStatPro;
using Xunit;

namespace GolfStatPro.Tests
{
    public class ClubSelectionTests
    {
        /// <summary>
        /// Depth-first search that returns the first button at any depth whose tag's ClubOrder
        /// equals clubID, or null if there is none.
        /// </summary>
        private static Button FindButton(Control parent, int clubID)
        {
            foreach (Control ctrl in parent.Controls)
            {
                Button btn = ctrl as Button;
                // Controls that are not buttons, and buttons with another kind of tag, are not
                // matched but are still searched for children.
                if (btn != null && btn.Tag is CClubDefinitions && ((CClubDefinitions)btn.Tag).ClubOrder == clubID)
                    return btn;
                Button found = FindButton(ctrl, clubID);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Only direct children are checked, so a control nested deeper gives null.
        /// </summary>
        private static Control Find(Control parent, string text)
        {
            foreach (Control ctrl in parent.Controls)
                if (ctrl.Text == text || ctrl.Name == text)
                    return ctrl;
            return null;
        }

        [Fact]
        public void ClubsAddedAndRemovedComeBackInClubOrderAndThePutterStays()
        {
            ClubSelectionControl control = new ClubSelectionControl(new ArrayList { 20, 14, 0 }, false);
            Control available = Find(control, "Available Clubs");
            // If no direct child is named ClubBagControl, this falls back to the first child of
            // the panel named pnlClubBag.
            Control bag = Find(control, "ClubBagControl") ?? Find(control, "pnlClubBag").Controls[0];

            FindButton(available, 3).PerformClick();   // 4W added
            FindButton(available, 14).PerformClick();  // 7I already in the bag
            FindButton(bag, 0).PerformClick();         // 1W taken out
            FindButton(bag, 20).PerformClick();        // the putter cannot be

            // Expected {3, 14, 20}: 3 is added, 14 is not duplicated, 0 is removed and 20 stays.
            // The list is in ascending club order even though the bag started as 20, 14, 0.
            Assert.Equal(new object[] { 3, 14, 20 }, control.SaveClubSelections().ToArray());
        }

        [Fact]
        public void SingleSelectionModeReportsTheClubAndKeepsTheBag()
        {
            int selected = -1;
            // Stores the reported club so the test can check which one the event carried.
            GolfEvents.ClubSelectionMadeEventHandler handler = (s, e) => selected = e.clubID;
            GolfEvents.ClubSelectionMadeEvent += handler;
            try
            {
                ClubSelectionControl control = new ClubSelectionControl(new ArrayList { 8, 20 }, true);
                // In single-selection mode a click on a bag button raises the event; the asserts
                // below show the club stays in the bag.
                FindButton(Find(control, "pnlClubBag"), 8).PerformClick();

                Assert.Equal(8, selected);
                Assert.Equal(new object[] { 8, 20 }, control.SaveClubSelections().ToArray());
            }
            finally
            {
                GolfEvents.ClubSelectionMadeEvent -= handler;
            }
        }

        [Fact]
        public void RoundDialogOkHandsBackTheSelection()
        {
            // Shown, since buttons on a hidden form ignore PerformClick.
            using (RoundClubsSelectionForm form = new RoundClubsSelectionForm(new ArrayList { 5, 20 }))
            {
                form.Show();
                // Club 12 is clicked in the dialog before OK.
                FindButton(form, 12).PerformClick();
                ((Button)Find(form, "OK")).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // After OK, clubsList holds 12 between 5 and 20, in club order.
                Assert.Equal(new object[] { 5, 12, 20 }, form.clubsList.ToArray());
            }
        }
    }
}
