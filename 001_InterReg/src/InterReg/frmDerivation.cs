/*
 * Dialog that lets the user pick a data source, a derivative degree from 1 to 3 and a graph
 * colour. The caller fills the list with AddDataSource and may preset values through the
 * properties before showing it. On the first activation it falls back to the first entry. After
 * the dialog closes, the caller checks bOK and then reads the properties. Cancel closes through
 * the button's DialogResult and calls Program.ColorCycler.StepBack.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InterReg
{
    public partial class frmDerivation : KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Only cmdOK_Click sets this. The OK button has no DialogResult, so this flag is how the
        /// caller tells OK from other closes.
        /// </summary>
        public bool bOK = false;
        public bool bActivated = false;

        public frmDerivation()
        {
            InitializeComponent();
        }

        private void frmDerivation_Activated(object sender, EventArgs e)
        {
            // Activated fires again each time the window regains focus. The flag limits the
            // default selection to the first activation, so a selection made before showing is
            // kept.
            if (!bActivated)
            {
                bActivated = true;
                if (cboDataSource.Items.Count > 0 && cboDataSource.SelectedIndex < 0)
                {
                    cboDataSource.SelectedIndex = 0;
                }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            bOK = true;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Program.ColorCycler.StepBack();
        }

        public void AddDataSource(string Description, string GUID)
        {
            // The description is the shown text. The GUID is the value that SelectedDatasourceGUID
            // returns.
            cboDataSource.Items.Add(Description, GUID);
        }

        public string SelectedDatasourceGUID
        {
            get
            {
                // Returns an empty string when nothing is selected, for example when the list is
                // empty.
                if (cboDataSource.SelectedIndex < 0) { return ""; }
                return cboDataSource.SelectedValue.ToString();
            }
            set
            {
                // Any exception from the assignment is swallowed, and the current selection stays
                // as it was.
                try
                {
                    cboDataSource.SelectedValue = value;
                }
                catch { }
            }
        }

        public void SelectLastDataSource()
        {
            if (cboDataSource.Items.Count > 0)
            {
                // For example, with 4 items this selects index 3.
                cboDataSource.SelectedIndex = cboDataSource.Items.Count - 1;
            }
        }

        public System.Drawing.Color GraphColor
        {
            get { return ucDrawOptions1.cbDrawColor.SelectedColor; }
            set
            {
                try { ucDrawOptions1.cbDrawColor.SelectedColor = value; }
                catch { }
            }
        }

        public int Degree
        {
            get
            {
                if (radDerivation1.Checked) { return 1; }
                if (radDerivation2.Checked) { return 2; }
                // Returns 3 when neither of the first two buttons is checked.
                return 3;
            }
            set
            {
                switch (value)
                {
                    case 1:
                        radDerivation1.Checked = true;
                        break;
                    case 2:
                        radDerivation2.Checked = true;
                        break;
                    case 3:
                        radDerivation3.Checked = true;
                        break;
                    // Values outside 1 to 3 leave the radio buttons unchanged.
                    default:
                        break;
                }
            }
        }
    }
}
