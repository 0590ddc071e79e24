/*
 * Shows a modal preferences form that copies scorecard defaults, a handicap system and a club list
 * from a shared COptions object into its controls, then writes them back when OK is pressed. The
 * constructor builds the controls, fills the handicap combo and adds the club selection control
 * before loading values, because loading needs all three. Score colours take a different path:
 * each pick from the colour dialog is stored in COptions at once and shown on a sample label. Both
 * list views rely on fixed row positions that must line up with COptions fields and the ScoreType
 * enum.
 */
namespace GolfStatPro {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using static GolfStatPro.GolfEvents;


    /// <summary>
    /// Preferences dialog that edits the COptions instance it is given. Stroke defaults, handicap
    /// system and clubs are written back in SaveOptions, which only the OK button calls.
    /// </summary>
    public class OptionsDlg : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColorDialog PickColorDialog;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpScorecard;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox handicapComboBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView StrokeInfoListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label SampleLabel;
        private System.Windows.Forms.Label SampleText;
        private System.Windows.Forms.Button PickColourButton;
        private System.Windows.Forms.ListView ColoursListView;
        private System.Windows.Forms.TabPage tpClubs;
        /// <summary>
        /// Set once from the constructor argument; SaveOptions and the colour handlers assign their
        /// results to this field's members.
        /// </summary>
        private COptions options;
        private MainForm.DisplayHelpFunction DisplayHelp;
        /// <summary>
        /// Built in LoadClubSelection rather than in InitializeComponent, and read back only by
        /// SaveOptions.
        /// </summary>
        private ClubSelectionControl clubSelControl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base dispose runs; the null check keeps that path from throwing.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The seven StrokeInfoListView rows and the seven ColoursListView rows are added in a
        /// fixed order that LoadOptions, SaveOptions and the colour handlers address by index, so
        /// row order here is part of that contract. Layout is suspended while controls are added
        /// and resumed at the end, so the form lays out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Fairway Drive");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Sand Shots");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Rough Shots");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Drops");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Putts");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Tee Off Club");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Count to Handicap");
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Albatross");
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Eagle");
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Birdie");
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("Par");
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem("Bogey");
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem("Double Bogey");
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem("Other");
            this.PickColorDialog = new System.Windows.Forms.ColorDialog();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpScorecard = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.handicapComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.StrokeInfoListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SampleLabel = new System.Windows.Forms.Label();
            this.SampleText = new System.Windows.Forms.Label();
            this.PickColourButton = new System.Windows.Forms.Button();
            this.ColoursListView = new System.Windows.Forms.ListView();
            this.tpClubs = new System.Windows.Forms.TabPage();
            this.panel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpScorecard.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(309, 286);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(390, 286);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tabControl);
            this.panel1.Location = new System.Drawing.Point(-1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(482, 280);
            this.panel1.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpScorecard);
            this.tabControl.Controls.Add(this.tpClubs);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(482, 280);
            this.tabControl.TabIndex = 0;
            // 
            // tpScorecard
            // 
            this.tpScorecard.Controls.Add(this.groupBox3);
            this.tpScorecard.Controls.Add(this.groupBox2);
            this.tpScorecard.Controls.Add(this.groupBox1);
            this.tpScorecard.Location = new System.Drawing.Point(4, 22);
            this.tpScorecard.Name = "tpScorecard";
            this.tpScorecard.Padding = new System.Windows.Forms.Padding(3);
            this.tpScorecard.Size = new System.Drawing.Size(474, 254);
            this.tpScorecard.TabIndex = 0;
            this.tpScorecard.Text = "Scorecard";
            this.tpScorecard.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.handicapComboBox);
            this.groupBox3.Location = new System.Drawing.Point(278, 183);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(191, 60);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Handicap System";
            // 
            // handicapComboBox
            // 
            this.handicapComboBox.DisplayMember = "HandicapTypeID";
            this.handicapComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.handicapComboBox.FormattingEnabled = true;
            this.handicapComboBox.Location = new System.Drawing.Point(17, 26);
            this.handicapComboBox.Name = "handicapComboBox";
            this.handicapComboBox.Size = new System.Drawing.Size(121, 21);
            this.handicapComboBox.TabIndex = 0;
            this.handicapComboBox.ValueMember = "HandicapTypeID";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.StrokeInfoListView);
            this.groupBox2.Location = new System.Drawing.Point(278, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(191, 166);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Round Defaults";
            // 
            // StrokeInfoListView
            // 
            this.StrokeInfoListView.CheckBoxes = true;
            this.StrokeInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.StrokeInfoListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            listViewItem4.StateImageIndex = 0;
            listViewItem5.StateImageIndex = 0;
            listViewItem6.StateImageIndex = 0;
            listViewItem7.StateImageIndex = 0;
            this.StrokeInfoListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7});
            this.StrokeInfoListView.Location = new System.Drawing.Point(17, 19);
            this.StrokeInfoListView.Name = "StrokeInfoListView";
            this.StrokeInfoListView.Size = new System.Drawing.Size(135, 141);
            this.StrokeInfoListView.TabIndex = 18;
            this.StrokeInfoListView.UseCompatibleStateImageBehavior = false;
            this.StrokeInfoListView.View = System.Windows.Forms.View.List;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Stroke Info";
            this.columnHeader1.Width = 200;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SampleLabel);
            this.groupBox1.Controls.Add(this.SampleText);
            this.groupBox1.Controls.Add(this.PickColourButton);
            this.groupBox1.Controls.Add(this.ColoursListView);
            this.groupBox1.Location = new System.Drawing.Point(6, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 232);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Colours";
            // 
            // SampleLabel
            // 
            this.SampleLabel.AutoSize = true;
            this.SampleLabel.Location = new System.Drawing.Point(160, 178);
            this.SampleLabel.Name = "SampleLabel";
            this.SampleLabel.Size = new System.Drawing.Size(42, 13);
            this.SampleLabel.TabIndex = 3;
            this.SampleLabel.Text = "Sample";
            // 
            // SampleText
            // 
            this.SampleText.AutoSize = true;
            this.SampleText.BackColor = System.Drawing.Color.White;
            this.SampleText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SampleText.Location = new System.Drawing.Point(163, 195);
            this.SampleText.Name = "SampleText";
            this.SampleText.Size = new System.Drawing.Size(87, 15);
            this.SampleText.TabIndex = 2;
            this.SampleText.Text = "1 2 3 4 5 6 7 8 9";
            // 
            // PickColourButton
            // 
            this.PickColourButton.Location = new System.Drawing.Point(163, 20);
            this.PickColourButton.Name = "PickColourButton";
            this.PickColourButton.Size = new System.Drawing.Size(75, 23);
            this.PickColourButton.TabIndex = 1;
            this.PickColourButton.Text = "Pick Colour";
            this.PickColourButton.UseVisualStyleBackColor = true;
            this.PickColourButton.Click += new System.EventHandler(this.PickColourButton_Click);
            // 
            // ColoursListView
            // 
            this.ColoursListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14});
            this.ColoursListView.Location = new System.Drawing.Point(7, 20);
            this.ColoursListView.MultiSelect = false;
            this.ColoursListView.Name = "ColoursListView";
            this.ColoursListView.Size = new System.Drawing.Size(140, 190);
            this.ColoursListView.TabIndex = 0;
            this.ColoursListView.UseCompatibleStateImageBehavior = false;
            this.ColoursListView.View = System.Windows.Forms.View.List;
            this.ColoursListView.SelectedIndexChanged += new System.EventHandler(this.PickedColourChanged);
            // 
            // tpClubs
            // 
            this.tpClubs.Location = new System.Drawing.Point(4, 22);
            this.tpClubs.Name = "tpClubs";
            this.tpClubs.Padding = new System.Windows.Forms.Padding(3);
            this.tpClubs.Size = new System.Drawing.Size(474, 254);
            this.tpClubs.TabIndex = 1;
            this.tpClubs.Text = "Clubs";
            this.tpClubs.UseVisualStyleBackColor = true;
            // 
            // OptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 322);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "OptionsDlg";
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.OptionsDlg_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpScorecard.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        
        public OptionsDlg(COptions appOptions, MainForm.DisplayHelpFunction helpFn)
        {
            InitializeComponent();
            options = appOptions;
            // The combo must be filled before LoadOptions sets SelectedIndex. On an empty combo
            // any index other than -1 throws.
            FillHandicapTypeCombo();
            // Needs options to be set first, because the club control is built from
            // options.Defaults_ClubsInBag.
            LoadClubSelection();
            DisplayHelp = helpFn;
            // Runs last because it sets check marks on rows created by InitializeComponent and an
            // index in the combo filled above.
            LoadOptions();
        }

        private void LoadClubSelection() 
        {
            // The control starts from the current clubs in the bag. SaveOptions replaces that list
            // with whatever the control returns.
            clubSelControl = new ClubSelectionControl(options.Defaults_ClubsInBag, false);
            this.tpClubs.Controls.Add(clubSelControl);
        }

        private void FillHandicapTypeCombo() 
        {
            // Enum.GetNames returns names ordered by underlying value, so combo index i holds the
            // i-th smallest HandicapType; with values 1, 2 and 3 they land at indices 0, 1 and 2.
            foreach(string s in Enum.GetNames(typeof(Constants.HandicapType))) {
                this.handicapComboBox.Items.Add(s);
            }
        }

        private void LoadOptions() 
        {
            // These indices follow the order of items added to StrokeInfoListView in
            // InitializeComponent. Reordering those items means changing this block and
            // SaveOptions together.
            this.StrokeInfoListView.Items[0].Checked = options.Defaults_FairwayDrive;
            this.StrokeInfoListView.Items[1].Checked = options.Defaults_SandShots;
            this.StrokeInfoListView.Items[2].Checked = options.Defaults_RoughShots;
            this.StrokeInfoListView.Items[3].Checked = options.Defaults_Drops;
            this.StrokeInfoListView.Items[4].Checked = options.Defaults_Putts;
            this.StrokeInfoListView.Items[5].Checked = options.Defaults_TeeOffClub;
            this.StrokeInfoListView.Items[6].Checked = options.Defaults_CountToHandicap;
            // The combo holds the enum names in declaration order. This assumes the handicap
            // values start at 1 and run without gaps, so value 1 shows at index 0 and value 3 at
            // index 2.
            this.handicapComboBox.SelectedIndex = (Convert.ToInt32(options.HandicapSystem))-1;
        }
        private void SaveOptions() 
        {
            // Reads the same fixed row indices that LoadOptions writes, so row 0 maps to
            // Defaults_FairwayDrive and row 6 to Defaults_CountToHandicap.
            options.Defaults_FairwayDrive = this.StrokeInfoListView.Items[0].Checked;
            options.Defaults_SandShots = this.StrokeInfoListView.Items[1].Checked;
            options.Defaults_RoughShots = this.StrokeInfoListView.Items[2].Checked;
            options.Defaults_Drops = this.StrokeInfoListView.Items[3].Checked;
            options.Defaults_Putts = this.StrokeInfoListView.Items[4].Checked;
            options.Defaults_TeeOffClub = this.StrokeInfoListView.Items[5].Checked;
            options.Defaults_CountToHandicap = this.StrokeInfoListView.Items[6].Checked;
            // This reverses the offset from LoadOptions, so index 0 is stored as value 1. If
            // nothing is selected, SelectedIndex is -1 and the stored value is 0.
            options.HandicapSystem = (Constants.HandicapType)(this.handicapComboBox.SelectedIndex+1);
            options.Defaults_ClubsInBag = clubSelControl.SaveClubSelections();
        }
        private void OKButton_Click(object sender, System.EventArgs e) 
        {
            // Options are written before DialogResult is set, because setting DialogResult closes
            // a modal form.
            SaveOptions();
            DialogResult = DialogResult.OK;
        }
        private void PickColourButton_Click(object sender, System.EventArgs e) 
        {
            DialogResult dr;
            
            // With no score type selected there is nothing to colour, so the colour dialog is not
            // shown.
            if (ColoursListView.SelectedIndices.Count == 0) {
                return;
            }
            // Colour picks go straight into options here, not through SaveOptions. Pressing Cancel
            // afterwards does not undo them, because the cancel handler only sets DialogResult.
            dr = PickColorDialog.ShowDialog();
            if ( dr == DialogResult.OK) {
                // The selected row index is cast straight to ScoreType. The Albatross-to-Other row
                // order must match the enum values.
                switch((COptions.ScoreType)ColoursListView.SelectedIndices[0]) {
                    case COptions.ScoreType.ALBATROSS:
                        options.AlbatrossColour = PickColorDialog.Color;
                        break;
                    case COptions.ScoreType.EAGLE:
                        options.EagleColour = PickColorDialog.Color;
                        break;
                    case COptions.ScoreType.BIRDIE:
                        options.BirdieColour = PickColorDialog.Color;
                        break;
                    case COptions.ScoreType.PAR:
                        options.ParColour = PickColorDialog.Color;
                        break;
                    case COptions.ScoreType.BOGEY:
                        options.BogeyColour = PickColorDialog.Color;
                        break;
                    case COptions.ScoreType.DOUBLEBOGEY:
                        options.DoubleBogeyColour = PickColorDialog.Color;
                        break;
                    case COptions.ScoreType.OTHER:
                        options.OtherColour = PickColorDialog.Color;
                        break;
                }
                // Refreshes the sample so the new colour shows at once. The handler does not read
                // its arguments, so null is passed.
                PickedColourChanged(null, null);
            }
        }

        /// <summary>
        /// Handles ColoursListView.SelectedIndexChanged and the direct call made after a pick,
        /// setting the sample label's background to the stored colour of the selected score type.
        /// </summary>
        private void PickedColourChanged(object sender, System.EventArgs e) 
        {
            // The event also fires when the selection is cleared; with no selected row, the sample
            // keeps the colour it last showed.
            if (ColoursListView.SelectedIndices.Count > 0) {
                // Stays white if the index matches no case.
                Color c = Color.White;
                switch((COptions.ScoreType)ColoursListView.SelectedIndices[0]) {
                    case COptions.ScoreType.ALBATROSS:
                        c = options.AlbatrossColour;
                        break;
                    case COptions.ScoreType.EAGLE:
                        c = options.EagleColour;
                        break;
                    case COptions.ScoreType.BIRDIE:
                        c = options.BirdieColour;
                        break;
                    case COptions.ScoreType.PAR:
                        c = options.ParColour;
                        break;
                    case COptions.ScoreType.BOGEY:
                        c = options.BogeyColour;
                        break;
                    case COptions.ScoreType.DOUBLEBOGEY:
                        c = options.DoubleBogeyColour;
                        break;
                    case COptions.ScoreType.OTHER:
                        c = options.OtherColour;
                        break;
                }
                SampleText.BackColor = c;
            }
        }

        /// <summary>
        /// When the dialog opens, it raises the help event for this dialog's page.
        /// </summary>
        private void OptionsDlg_Load(object sender, System.EventArgs e) {
            // Help is raised through the shared GolfEvents event, not through the DisplayHelp
            // delegate stored by the constructor.
            DisplayHelpEventArgs dhea = new DisplayHelpEventArgs();
            dhea.helpFile = "Preferences.htm";
            GolfEvents.OnDisplayHelpEvent(this, dhea);
        }

        private void cancelButton_Click(object sender, System.EventArgs e) {
            // Setting DialogResult closes the modal form without calling SaveOptions, so checkbox,
            // handicap and club edits are left unsaved.
            DialogResult = DialogResult.Cancel;
        }
    }
}
