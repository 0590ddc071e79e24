namespace GolfStatPro
{
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// Custom control to handle key events in the parent form
    /// </summary>
    public class CEditCtrl : TextBox
    {
        private Container components = null;
        /// <summary>
        /// Must be non-null; Tab, Shift+Tab and Enter call into it directly.
        /// </summary>
        private CScorecard parent;

        public CEditCtrl(CScorecard parentFrm)
        {
            InitializeComponent();
            parent = parentFrm;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// get key events and pass to paret form
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData is matched exactly, so Ctrl+Tab or Alt+Enter skip these cases and go to the
            // base handler.
            switch (keyData)
            {
                case Keys.Tab:
                    parent.TabPressedOnEditableControl(false);
                    // Returning true consumes the key, so the form does not move focus itself and
                    // the scorecard controls navigation.
                    return true;

                case Keys.Enter:
                    parent.EnterPressedOnEditableControl();
                    // Consumed here, so the TextBox never receives Enter.
                    return true;

                case Keys.Tab | Keys.Shift:
                    // Passing true tells the scorecard to move backwards.
                    parent.TabPressedOnEditableControl(true);
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
