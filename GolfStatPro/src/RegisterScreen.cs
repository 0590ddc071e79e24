/*
 * Shows the trial status from CopyProtection.numDaysRemaining and lets the user either register
 * with a product key or keep using the trial. The Register handler trims the key and refuses a
 * blank one. It then passes the key, the application GUID and the product version to
 * CopyProtection.RegisterApplication, and turns any exception into an "Error: ..." result so that
 * both kinds of failure reach the same message box. Setting DialogResult closes the modal form: OK
 * after a successful registration, and Cancel from Continue Trial or the Escape key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GolfStatPro
{
    /// <summary>
    /// Shown at start while the program is unlicensed: the trial days left, and a product key to
    /// register with. Closes with DialogResult.OK only when the registration succeeded.
    /// </summary>
    public class RegisterScreen : Form
    {
        private System.Windows.Forms.Label TrialLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ProductKeyTextBox;
        private System.Windows.Forms.Button RegisterButton;
        private System.Windows.Forms.Button ContinueTrialButton;

        public RegisterScreen()
        {
            InitializeComponent();

            // Program has worked out the days left before this screen is shown
            if (CopyProtection.numDaysRemaining > 0)
            {
                TrialLabel.Text = "This is a trial version of Golf Stats Pro. Days remaining: " +
                    CopyProtection.numDaysRemaining + ".";
            }
            else
            {
                // A count of zero or below means the trial has expired.
                TrialLabel.Text = "The trial period of Golf Stats Pro is over. " +
                    "Enter your product key to go on using it.";
            }
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only key is refused before the registration code is called.
            if (ProductKeyTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("A product key must be entered.", "Golf Stats Pro Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string result;
            try
            {
                result = CopyProtection.RegisterApplication(Constants.ApplicationGuid, Application.ProductVersion,
                    ProductKeyTextBox.Text.Trim());
            }
            catch (Exception ex)
            {
                // e.g. no WMI to read the machine ID from, or no activation service
                result = "Error: " + ex.Message;
            }

            // Any result containing "Error", including a wrapped exception message, counts as a
            // failure and leaves the dialog open for another try.
            if (result.Contains("Error"))
            {
                MessageBox.Show("Registration failed. " + result, "Golf Stats Pro Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void ContinueTrialButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.TrialLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ProductKeyTextBox = new System.Windows.Forms.TextBox();
            this.RegisterButton = new System.Windows.Forms.Button();
            this.ContinueTrialButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TrialLabel
            // 
            this.TrialLabel.Location = new System.Drawing.Point(12, 12);
            this.TrialLabel.Name = "TrialLabel";
            this.TrialLabel.Size = new System.Drawing.Size(360, 36);
            this.TrialLabel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Product Key";
            // 
            // ProductKeyTextBox
            // 
            this.ProductKeyTextBox.Location = new System.Drawing.Point(90, 58);
            this.ProductKeyTextBox.Name = "ProductKeyTextBox";
            this.ProductKeyTextBox.Size = new System.Drawing.Size(282, 20);
            this.ProductKeyTextBox.TabIndex = 2;
            // 
            // RegisterButton
            // 
            this.RegisterButton.Location = new System.Drawing.Point(166, 94);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new System.Drawing.Size(100, 23);
            this.RegisterButton.TabIndex = 3;
            this.RegisterButton.Text = "Register";
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // ContinueTrialButton
            // 
            this.ContinueTrialButton.Location = new System.Drawing.Point(272, 94);
            this.ContinueTrialButton.Name = "ContinueTrialButton";
            this.ContinueTrialButton.Size = new System.Drawing.Size(100, 23);
            this.ContinueTrialButton.TabIndex = 4;
            this.ContinueTrialButton.Text = "Continue Trial";
            this.ContinueTrialButton.UseVisualStyleBackColor = true;
            this.ContinueTrialButton.Click += new System.EventHandler(this.ContinueTrialButton_Click);
            // 
            // RegisterScreen
            // 
            this.AcceptButton = this.RegisterButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ContinueTrialButton;
            this.ClientSize = new System.Drawing.Size(384, 129);
            this.Controls.Add(this.ContinueTrialButton);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.ProductKeyTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TrialLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Golf Stats Pro Registration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
