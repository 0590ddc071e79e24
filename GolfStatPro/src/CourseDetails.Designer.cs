namespace GolfStatPro
{
    partial class CourseDetails
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TeesListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.AddTeeButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.courseRatingTextBox = new System.Windows.Forms.TextBox();
            this.slopeRatingTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.RenameButton = new System.Windows.Forms.Button();
            this.ColourButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SSSTextBox = new System.Windows.Forms.TextBox();
            this.gbCourse = new System.Windows.Forms.GroupBox();
            this.HolesCheckBox = new System.Windows.Forms.CheckBox();
            this.PhoneNoTextBox = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.AddressTextBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbCourse.SuspendLayout();
            this.SuspendLayout();
            // 
            // TeesListView
            // 
            this.TeesListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.TeesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.TeesListView.FullRowSelect = true;
            this.TeesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.TeesListView.HideSelection = false;
            this.TeesListView.LabelEdit = true;
            this.TeesListView.LabelWrap = false;
            this.TeesListView.Location = new System.Drawing.Point(17, 23);
            this.TeesListView.Name = "TeesListView";
            this.TeesListView.Size = new System.Drawing.Size(128, 78);
            this.TeesListView.TabIndex = 49;
            this.TeesListView.UseCompatibleStateImageBehavior = false;
            this.TeesListView.View = System.Windows.Forms.View.Details;
            this.TeesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TeesDoubleClick);
            this.TeesListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnTeeNameChanged);
            this.TeesListView.SelectedIndexChanged += new System.EventHandler(this.TeesListView_SelectedIndexChanged);
            this.TeesListView.MouseHover += new System.EventHandler(this.TeesInfo_MouseHover);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 120;
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.SolidColorOnly = true;
            // 
            // AddTeeButton
            // 
            this.AddTeeButton.Location = new System.Drawing.Point(171, 16);
            this.AddTeeButton.Name = "AddTeeButton";
            this.AddTeeButton.Size = new System.Drawing.Size(75, 23);
            this.AddTeeButton.TabIndex = 51;
            this.AddTeeButton.Text = "Add";
            this.AddTeeButton.UseVisualStyleBackColor = true;
            this.AddTeeButton.Click += new System.EventHandler(this.AddTeeButton_Click);
            this.AddTeeButton.MouseHover += new System.EventHandler(this.TeesInfo_MouseHover);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(171, 41);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 52;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            this.DeleteButton.MouseHover += new System.EventHandler(this.TeesInfo_MouseHover);
            // 
            // courseRatingTextBox
            // 
            this.courseRatingTextBox.Location = new System.Drawing.Point(17, 140);
            this.courseRatingTextBox.Name = "courseRatingTextBox";
            this.courseRatingTextBox.Size = new System.Drawing.Size(50, 20);
            this.courseRatingTextBox.TabIndex = 54;
            this.courseRatingTextBox.TextChanged += new System.EventHandler(this.courseRatingTextBox_TextChanged);
            this.courseRatingTextBox.Leave += new System.EventHandler(this.courseRatingTextBox_Leave);
            // 
            // slopeRatingTextBox
            // 
            this.slopeRatingTextBox.Location = new System.Drawing.Point(17, 165);
            this.slopeRatingTextBox.Name = "slopeRatingTextBox";
            this.slopeRatingTextBox.Size = new System.Drawing.Size(50, 20);
            this.slopeRatingTextBox.TabIndex = 55;
            this.slopeRatingTextBox.TextChanged += new System.EventHandler(this.slopeRatingTextBox_TextChanged);
            this.slopeRatingTextBox.Leave += new System.EventHandler(this.slopeRatingTextBox_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(73, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Course Rating";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(73, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 57;
            this.label2.Text = "Slope Rating";
            // 
            // RenameButton
            // 
            this.RenameButton.Location = new System.Drawing.Point(171, 65);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(75, 23);
            this.RenameButton.TabIndex = 58;
            this.RenameButton.Text = "Rename";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            this.RenameButton.MouseHover += new System.EventHandler(this.TeesInfo_MouseHover);
            // 
            // ColourButton
            // 
            this.ColourButton.Location = new System.Drawing.Point(171, 89);
            this.ColourButton.Name = "ColourButton";
            this.ColourButton.Size = new System.Drawing.Size(75, 23);
            this.ColourButton.TabIndex = 59;
            this.ColourButton.Text = "Set Colour";
            this.ColourButton.UseVisualStyleBackColor = true;
            this.ColourButton.Click += new System.EventHandler(this.ColourButton_Click);
            this.ColourButton.MouseHover += new System.EventHandler(this.TeesInfo_MouseHover);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.SSSTextBox);
            this.groupBox1.Controls.Add(this.slopeRatingTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.DeleteButton);
            this.groupBox1.Controls.Add(this.ColourButton);
            this.groupBox1.Controls.Add(this.courseRatingTextBox);
            this.groupBox1.Controls.Add(this.TeesListView);
            this.groupBox1.Controls.Add(this.RenameButton);
            this.groupBox1.Controls.Add(this.AddTeeButton);
            this.groupBox1.Location = new System.Drawing.Point(407, 12);
            this.groupBox1.MinimumSize = new System.Drawing.Size(261, 191);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(293, 191);
            this.groupBox1.TabIndex = 60;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tees";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(73, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 13);
            this.label3.TabIndex = 61;
            this.label3.Text = "Standard Scratch Score";
            // 
            // SSSTextBox
            // 
            this.SSSTextBox.Location = new System.Drawing.Point(17, 114);
            this.SSSTextBox.Name = "SSSTextBox";
            this.SSSTextBox.Size = new System.Drawing.Size(50, 20);
            this.SSSTextBox.TabIndex = 60;
            this.SSSTextBox.Leave += new System.EventHandler(this.SSSTextBox_Leave);
            // 
            // gbCourse
            // 
            this.gbCourse.Controls.Add(this.HolesCheckBox);
            this.gbCourse.Controls.Add(this.PhoneNoTextBox);
            this.gbCourse.Controls.Add(this.label23);
            this.gbCourse.Controls.Add(this.AddressTextBox);
            this.gbCourse.Controls.Add(this.label22);
            this.gbCourse.Controls.Add(this.NameTextBox);
            this.gbCourse.Controls.Add(this.label21);
            this.gbCourse.Location = new System.Drawing.Point(12, 12);
            this.gbCourse.Name = "gbCourse";
            this.gbCourse.Size = new System.Drawing.Size(367, 191);
            this.gbCourse.TabIndex = 61;
            this.gbCourse.TabStop = false;
            this.gbCourse.Text = "Course";
            // 
            // HolesCheckBox
            // 
            this.HolesCheckBox.AutoSize = true;
            this.HolesCheckBox.Location = new System.Drawing.Point(259, 25);
            this.HolesCheckBox.Name = "HolesCheckBox";
            this.HolesCheckBox.Size = new System.Drawing.Size(86, 17);
            this.HolesCheckBox.TabIndex = 57;
            this.HolesCheckBox.Text = "9 Holes Only";
            this.HolesCheckBox.UseVisualStyleBackColor = true;
            this.HolesCheckBox.CheckedChanged += new System.EventHandler(this.HolesCheckBox_CheckedChanged);
            // 
            // PhoneNoTextBox
            // 
            this.PhoneNoTextBox.Location = new System.Drawing.Point(71, 142);
            this.PhoneNoTextBox.Name = "PhoneNoTextBox";
            this.PhoneNoTextBox.Size = new System.Drawing.Size(146, 20);
            this.PhoneNoTextBox.TabIndex = 56;
            this.PhoneNoTextBox.TextChanged += new System.EventHandler(this.PhoneNoTextBox_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(9, 145);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(58, 13);
            this.label23.TabIndex = 55;
            this.label23.Text = "Phone No.";
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.Location = new System.Drawing.Point(71, 56);
            this.AddressTextBox.Multiline = true;
            this.AddressTextBox.Name = "AddressTextBox";
            this.AddressTextBox.Size = new System.Drawing.Size(146, 68);
            this.AddressTextBox.TabIndex = 54;
            this.AddressTextBox.TextChanged += new System.EventHandler(this.AddressTextBox_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(9, 56);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(45, 13);
            this.label22.TabIndex = 53;
            this.label22.Text = "Address";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(71, 23);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(146, 20);
            this.NameTextBox.TabIndex = 52;
            this.NameTextBox.TextChanged += new System.EventHandler(this.NameTextBox_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(9, 26);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 13);
            this.label21.TabIndex = 51;
            this.label21.Text = "Name";
            // 
            // CourseDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(50, 50);
            this.AutoScrollMinSize = new System.Drawing.Size(685, 240);
            this.ClientSize = new System.Drawing.Size(712, 532);
            this.Controls.Add(this.gbCourse);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CourseDetails";
            this.Text = "CourseDetails";
            this.Load += new System.EventHandler(this.CourseDetails_Load);
            this.Resize += new System.EventHandler(this.OnResize);
            this.MouseHover += new System.EventHandler(this.CourseDetails_MouseHover);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbCourse.ResumeLayout(false);
            this.gbCourse.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView TeesListView;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button AddTeeButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox courseRatingTextBox;
        private System.Windows.Forms.TextBox slopeRatingTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button RenameButton;
        private System.Windows.Forms.Button ColourButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox SSSTextBox;
        private System.Windows.Forms.GroupBox gbCourse;
        private System.Windows.Forms.CheckBox HolesCheckBox;
        private System.Windows.Forms.TextBox PhoneNoTextBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox AddressTextBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label label21;
    }
}
