/*
 * A borderless form for editing one player's details and storing them through the database object
 * it is given. LoadPlayerDetails fills the text boxes from a player, or clears them for a new one,
 * and then resets the unsaved-changes flag. After that, an edit to any of the seven text boxes
 * sets the flag again through Field_TextChanged. SavePlayer checks the names and the handicap,
 * copies the boxes into the current player, passes it to db.UpdatePlayer and raises
 * GolfEvents.OnObjectsChangedEvent. PromptUserForSave lets a caller offer a save before unsaved
 * edits are lost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GolfStatPro
{
    /// <summary>
    /// Entry of a new player, or editing of a stored one. Sits inside the main window.
    /// </summary>
    public class PlayerDetails : Form
    {
        Database db;
        /// <summary>
        /// When null, the next successful save creates a new CPlayer and keeps it here, so later
        /// saves update that same object.
        /// </summary>
        CPlayer currentPlayer;
        /// <summary>
        /// Set by any text box edit and cleared after a load or a successful save;
        /// PromptUserForSave reads it to decide whether to ask.
        /// </summary>
        bool changedSinceSave;

        private System.Windows.Forms.GroupBox gbPlayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ForenameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SurnameTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox AddressTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox PhoneNoTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox MobileNoTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox HandicapTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox PicturePathTextBox;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        public PlayerDetails(Database data)
        {
            InitializeComponent();
            db = data;
            currentPlayer = null;
        }

        /// <summary>
        /// Shows the given player, or empty fields for a new one when player is null.
        /// </summary>
        public void LoadPlayerDetails(CPlayer player)
        {
            if (player != null)
            {
                ForenameTextBox.Text = player.Forename;
                SurnameTextBox.Text = player.Surname;
                AddressTextBox.Text = player.Address;
                PhoneNoTextBox.Text = player.PhoneNo;
                MobileNoTextBox.Text = player.MobileNo;
                // A null handicap shows as an empty box, and SavePlayer turns an empty box back
                // into null, so the value survives a load and save unchanged.
                HandicapTextBox.Text = (player.Handicap != null) ? player.Handicap.Value.ToString() : "";
                PicturePathTextBox.Text = player.PicturePath;
            }
            else
            {
                ForenameTextBox.Text = "";
                SurnameTextBox.Text = "";
                AddressTextBox.Text = "";
                PhoneNoTextBox.Text = "";
                MobileNoTextBox.Text = "";
                HandicapTextBox.Text = "";
                PicturePathTextBox.Text = "";
            }
            currentPlayer = player;
            // Cleared last: filling the boxes above raises their TextChanged handlers
            changedSinceSave = false;
        }

        /// <summary>
        /// Returns false only when the user answers Yes and SavePlayer then refuses the input.
        /// Answering No, or having no changes, returns true, so a caller can treat false as a
        /// reason to stay on this player.
        /// </summary>
        public bool PromptUserForSave()
        {
            bool success = true;

            if (changedSinceSave)
            {
                DialogResult result = MessageBox.Show("This player has changed. Do you wish to save?",
                                "Golf Stats Pro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    success = SavePlayer();
                }
            }
            return success;
        }

        /// <summary>
        /// Stores the player after checking the names and the handicap. An empty handicap box
        /// stores no handicap.
        /// </summary>
        public bool SavePlayer()
        {
            // Names made only of spaces count as empty, because "  " trims to length 0.
            if (ForenameTextBox.Text.Trim().Length == 0 || SurnameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("A forename and a surname for the player must be entered.", "Golf Stats Pro Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            double? handicap = null;
            if (HandicapTextBox.Text.Trim().Length > 0)
            {
                try
                {
                    handicap = Convert.ToDouble(HandicapTextBox.Text);
                }
                catch
                {
                    MessageBox.Show("The handicap must be a number.", "Golf Stats Pro Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Selecting the bad text lets the user type over it straight away.
                    HandicapTextBox.SelectAll();
                    return false;
                }
            }

            if (currentPlayer == null)
            {
                currentPlayer = new CPlayer();
            }
            // Only the names are trimmed; the other fields are stored exactly as typed.
            currentPlayer.Forename = ForenameTextBox.Text.Trim();
            currentPlayer.Surname = SurnameTextBox.Text.Trim();
            currentPlayer.Address = AddressTextBox.Text;
            currentPlayer.PhoneNo = PhoneNoTextBox.Text;
            currentPlayer.MobileNo = MobileNoTextBox.Text;
            currentPlayer.Handicap = handicap;
            currentPlayer.PicturePath = PicturePathTextBox.Text;

            // The same call handles new and existing players.
            db.UpdatePlayer(currentPlayer);
            GolfEvents.OnObjectsChangedEvent(this, EventArgs.Empty);
            // Cleared only after the store has been called, so a refused save leaves the form
            // marked as changed.
            changedSinceSave = false;
            return true;
        }

        /// <summary>
        /// Has the standard event-handler signature so it can be wired to an event, and it discards
        /// SavePlayer's result.
        /// </summary>
        public void SavePlayerDetails(object sender, EventArgs e)
        {
            SavePlayer();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises Field_TextChanged and marks the form as changed;
                // cancelling the dialog leaves the path untouched.
                PicturePathTextBox.Text = openFileDialog.FileName;
            }
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            changedSinceSave = true;
        }

        private void InitializeComponent()
        {
            this.gbPlayer = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ForenameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SurnameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.AddressTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PhoneNoTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.MobileNoTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.HandicapTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.PicturePathTextBox = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gbPlayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Forename";
            // 
            // ForenameTextBox
            // 
            this.ForenameTextBox.Location = new System.Drawing.Point(80, 23);
            this.ForenameTextBox.Name = "ForenameTextBox";
            this.ForenameTextBox.Size = new System.Drawing.Size(180, 20);
            this.ForenameTextBox.TabIndex = 1;
            this.ForenameTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Surname";
            // 
            // SurnameTextBox
            // 
            this.SurnameTextBox.Location = new System.Drawing.Point(80, 49);
            this.SurnameTextBox.Name = "SurnameTextBox";
            this.SurnameTextBox.Size = new System.Drawing.Size(180, 20);
            this.SurnameTextBox.TabIndex = 3;
            this.SurnameTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Address";
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.Location = new System.Drawing.Point(80, 75);
            this.AddressTextBox.Multiline = true;
            this.AddressTextBox.Name = "AddressTextBox";
            this.AddressTextBox.Size = new System.Drawing.Size(180, 68);
            this.AddressTextBox.TabIndex = 5;
            this.AddressTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Phone No.";
            // 
            // PhoneNoTextBox
            // 
            this.PhoneNoTextBox.Location = new System.Drawing.Point(80, 149);
            this.PhoneNoTextBox.Name = "PhoneNoTextBox";
            this.PhoneNoTextBox.Size = new System.Drawing.Size(180, 20);
            this.PhoneNoTextBox.TabIndex = 7;
            this.PhoneNoTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 178);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Mobile No.";
            // 
            // MobileNoTextBox
            // 
            this.MobileNoTextBox.Location = new System.Drawing.Point(80, 175);
            this.MobileNoTextBox.Name = "MobileNoTextBox";
            this.MobileNoTextBox.Size = new System.Drawing.Size(180, 20);
            this.MobileNoTextBox.TabIndex = 9;
            this.MobileNoTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 204);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Handicap";
            // 
            // HandicapTextBox
            // 
            this.HandicapTextBox.Location = new System.Drawing.Point(80, 201);
            this.HandicapTextBox.Name = "HandicapTextBox";
            this.HandicapTextBox.Size = new System.Drawing.Size(50, 20);
            this.HandicapTextBox.TabIndex = 11;
            this.HandicapTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 230);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Picture";
            // 
            // PicturePathTextBox
            // 
            this.PicturePathTextBox.Location = new System.Drawing.Point(80, 227);
            this.PicturePathTextBox.Name = "PicturePathTextBox";
            this.PicturePathTextBox.Size = new System.Drawing.Size(180, 20);
            this.PicturePathTextBox.TabIndex = 13;
            this.PicturePathTextBox.TextChanged += new System.EventHandler(this.Field_TextChanged);
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(270, 225);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseButton.TabIndex = 14;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Pictures (*.bmp;*.jpg;*.jpeg;*.gif;*.png)|*.bmp;*.jpg;*.jpeg;*.gif;*.png|All files (*.*)|*.*";
            this.openFileDialog.Title = "Choose a picture of the player";
            // 
            // gbPlayer
            // 
            this.gbPlayer.Controls.Add(this.label1);
            this.gbPlayer.Controls.Add(this.ForenameTextBox);
            this.gbPlayer.Controls.Add(this.label2);
            this.gbPlayer.Controls.Add(this.SurnameTextBox);
            this.gbPlayer.Controls.Add(this.label3);
            this.gbPlayer.Controls.Add(this.AddressTextBox);
            this.gbPlayer.Controls.Add(this.label4);
            this.gbPlayer.Controls.Add(this.PhoneNoTextBox);
            this.gbPlayer.Controls.Add(this.label5);
            this.gbPlayer.Controls.Add(this.MobileNoTextBox);
            this.gbPlayer.Controls.Add(this.label6);
            this.gbPlayer.Controls.Add(this.HandicapTextBox);
            this.gbPlayer.Controls.Add(this.label7);
            this.gbPlayer.Controls.Add(this.PicturePathTextBox);
            this.gbPlayer.Controls.Add(this.BrowseButton);
            this.gbPlayer.Location = new System.Drawing.Point(12, 12);
            this.gbPlayer.Name = "gbPlayer";
            this.gbPlayer.Size = new System.Drawing.Size(367, 265);
            this.gbPlayer.TabIndex = 0;
            this.gbPlayer.TabStop = false;
            this.gbPlayer.Text = "Player";
            // 
            // PlayerDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(712, 532);
            this.Controls.Add(this.gbPlayer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PlayerDetails";
            this.Text = "PlayerDetails";
            this.gbPlayer.ResumeLayout(false);
            this.gbPlayer.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
