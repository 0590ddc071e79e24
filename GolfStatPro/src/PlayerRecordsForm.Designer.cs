namespace GolfStatPro
{
    partial class PlayerRecordsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Individual Rounds", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Career", System.Windows.Forms.HorizontalAlignment.Left);
            this.recordsListView = new System.Windows.Forms.ListView();
            this.chRecordName = new System.Windows.Forms.ColumnHeader();
            this.chRecordDetails = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chDate = new System.Windows.Forms.ColumnHeader();
            this.chCourse = new System.Windows.Forms.ColumnHeader();
            this.enhancedLabel1 = new EnhancedLabel();
            this.SuspendLayout();
            // 
            // recordsListView
            // 
            this.recordsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recordsListView.BackColor = System.Drawing.SystemColors.Control;
            this.recordsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.recordsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRecordName,
            this.chRecordDetails,
            this.chName,
            this.chDate,
            this.chCourse});
            listViewGroup1.Header = "Individual Rounds";
            listViewGroup1.Name = "lvgRounds";
            listViewGroup2.Header = "Career";
            listViewGroup2.Name = "lvgCareer";
            this.recordsListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.recordsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.recordsListView.Location = new System.Drawing.Point(28, 72);
            this.recordsListView.Name = "recordsListView";
            this.recordsListView.Size = new System.Drawing.Size(407, 313);
            this.recordsListView.TabIndex = 0;
            this.recordsListView.UseCompatibleStateImageBehavior = false;
            this.recordsListView.View = System.Windows.Forms.View.Details;
            // 
            // chRecordName
            // 
            this.chRecordName.Text = "";
            this.chRecordName.Width = 200;
            // 
            // chRecordDetails
            // 
            this.chRecordDetails.Text = "";
            this.chRecordDetails.Width = 80;
            // 
            // chName
            // 
            this.chName.Width = 120;
            // 
            // chDate
            // 
            this.chDate.Width = 100;
            // 
            // chCourse
            // 
            this.chCourse.Width = 100;
            // 
            // enhancedLabel1
            // 
            this.enhancedLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.enhancedLabel1.BackGroundColour = System.Drawing.Color.Red;
            this.enhancedLabel1.CurveWidthRatio = 100;
            this.enhancedLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enhancedLabel1.ForeColor = System.Drawing.Color.Yellow;
            this.enhancedLabel1.Location = new System.Drawing.Point(28, 25);
            this.enhancedLabel1.Name = "enhancedLabel1";
            this.enhancedLabel1.Size = new System.Drawing.Size(407, 24);
            this.enhancedLabel1.TabIndex = 1;
            this.enhancedLabel1.Text = "Player Records";
            // 
            // PlayerRecordsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 410);
            this.Controls.Add(this.enhancedLabel1);
            this.Controls.Add(this.recordsListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PlayerRecordsForm";
            this.Text = "PlayerRecordsForm";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView recordsListView;
        private EnhancedLabel enhancedLabel1;
        private System.Windows.Forms.ColumnHeader chRecordName;
        private System.Windows.Forms.ColumnHeader chRecordDetails;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chDate;
        private System.Windows.Forms.ColumnHeader chCourse;
    }
}
