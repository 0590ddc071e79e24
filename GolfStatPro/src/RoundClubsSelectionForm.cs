/*
 * Wraps a ClubSelectionControl in a modal dialog so that the clubs in the bag for a round can be
 * changed. The control is built after InitializeComponent and placed at (6, 6) above the OK and
 * Cancel buttons. OK copies the control's selection into clubsList before closing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace GolfStatPro
{
	/// <summary>
	/// Dialog for changing the clubs in the bag for a round. OK leaves the new selection in
	/// clubsList; Cancel leaves clubsList null.
	/// </summary>
	public class RoundClubsSelectionForm : System.Windows.Forms.Form
	{
		public ArrayList clubsList;

		private ClubSelectionControl clubSelControl;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button cancelButton;

		/// <param name="clubsInBag">the IDs of the clubs in the bag at present</param>
		public RoundClubsSelectionForm(ArrayList clubsInBag)
		{
			InitializeComponent();

			clubSelControl = new ClubSelectionControl(clubsInBag, false);
			clubSelControl.Location = new Point(6, 6);
			this.Controls.Add(clubSelControl);
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// The selection is read only here, so any edits made in the control are dropped on
			// Cancel or Escape.
			clubsList = clubSelControl.SaveClubSelections();
			// Setting DialogResult closes the modal dialog.
			DialogResult = DialogResult.OK;
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void InitializeComponent()
		{
			this.OKButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(322, 288);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(403, 288);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// RoundClubsSelectionForm
			// 
			this.AcceptButton = this.OKButton;
			this.CancelButton = this.cancelButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 318);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RoundClubsSelectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Clubs In Bag";
			this.ResumeLayout(false);
		}
	}
}
