/*
 * A dialog that collects an X range, a point count, a data source and a draw colour. XMin and XMax
 * convert between the text boxes and doubles, using dates whenever XAxisDataType is not numeric,
 * so XAxisDataType must be set before either is read or written. The caller checks bOK after the
 * form closes. OK sets bOK only once IsValid passes. Cancel leaves it unchanged and steps the
 * shared colour cycler back.
 */
namespace InterReg {
  using System.Windows;
  using System;


    public partial class frmAddSplinePoints: KS.VisualStyles.VistaWindow
    {
        /// <summary>
        /// Only a successful OK click sets this to true. Cancel closes the form through its
        /// DialogResult without touching it.
        /// </summary>
        public bool bOK;
        public AxisDataTypes XAxisDataType;

       public frmAddSplinePoints()
        {
            InitializeComponent();
        }

        public double XMin
       {
            get 
            {
                // Any axis type other than numeric is treated as a date: the text is parsed and
                // then converted to a double.
                if (XAxisDataType == InterReg.AxisDataTypes.axNumeric)
                    return Convert.ToDouble(txtXMin.Text);
                else
                    return KS.Common.clsDoubleConvert.Date2Double(Convert.ToDateTime(txtXMin.Text)); 
                
            }
            // Dates are written with the general "G" pattern, so the getter's Convert.ToDateTime
            // can read them back under the same culture.
            set 
            {
                if (XAxisDataType == InterReg.AxisDataTypes.axNumeric)
                    txtXMin.Text = value.ToString();
                else
                    txtXMin.Text = KS.Common.clsDoubleConvert.Double2Date(value).ToString("G"); 
                
            }
        
        }

        public double XMax
        {
            get 
            {
                if (XAxisDataType == InterReg.AxisDataTypes.axNumeric)
                    return Convert.ToDouble(txtXMax.Text);
                else
                    return KS.Common.clsDoubleConvert.Date2Double(Convert.ToDateTime(txtXMax.Text));
            }
            set
            {
                if (XAxisDataType == InterReg.AxisDataTypes.axNumeric)
                    txtXMax.Text = value.ToString();
                else
                    txtXMax.Text = KS.Common.clsDoubleConvert.Double2Date(value).ToString("G");
            }

        }

        void cmdOK_Click(object sender, EventArgs e)
        {
            if (!IsValid())
                return;

            bOK = true;
            Close();
        }

        /// <summary>
        /// Checks min, then max, then their order, and stops at the first failure, showing its
        /// message and focusing the offending box. Equal bounds fail as well as reversed ones: 5
        /// and 5 is rejected.
        /// </summary>
        bool IsValid()
        {
            if (XAxisDataType == AxisDataTypes.axNumeric)
            {
                if (!KS.Common.Strings.IsNumeric(txtXMin.Text))
                {
                    Program.ErrMsgBox(Properties.Resources.Valid01);
                    txtXMin.Focus();
                    return false;
                }

                if (!KS.Common.Strings.IsNumeric(txtXMax.Text))
                {
                    Program.ErrMsgBox(Properties.Resources.Valid02);
                    txtXMax.Focus();
                    return false;
                }
               
                if (Convert.ToDouble(txtXMin.Text) >= Convert.ToDouble(txtXMax.Text))
                {
                    Program.ErrMsgBox(Properties.Resources.Valid03);
                    txtXMax.Focus();
                    return false;
                }
            }
            else
            {
                // The date branch repeats the numeric checks but compares parsed DateTime values.
                if (!KS.Common.Strings.IsDate(txtXMin.Text))
                {
                    Program.ErrMsgBox(Properties.Resources.Valid01);
                    txtXMin.Focus();
                    return false;
                }
                if (!KS.Common.Strings.IsDate(txtXMax.Text))
                {
                    Program.ErrMsgBox(Properties.Resources.Valid02);
                    txtXMax.Focus();
                    return false;
                }
                if (Convert.ToDateTime(txtXMin.Text) >= Convert.ToDateTime(txtXMax.Text))
                {
                    Program.ErrMsgBox(Properties.Resources.Valid03);
                    txtXMax.Focus();
                    return false;
                }
            }
            return true;
        }

        #region Datasources
        /// <summary>
        /// The description is shown and the GUID is stored as the item's value, which
        /// SelectedDatasourceGUID then returns.
        /// </summary>
        public void AddDataSource(string Description, string GUID)
        {
            cboDataSource.Items.Add(Description, GUID);
        }

        public string SelectedDatasourceGUID
        {
            get
            {
                // With nothing selected an empty string is returned, and SelectedValue is not
                // read.
                if (cboDataSource.SelectedIndex < 0)
                    return "";
                return cboDataSource.SelectedValue.ToString();
            }
            set
            {
                // Any exception from assigning the value is swallowed.
                try
                {
                    cboDataSource.SelectedValue = value;
                }
                catch { }
            }
        }

        public void SelectLastDataSource()
        {
            // On an empty list Count - 1 would be -1, so nothing is selected.
            if (cboDataSource.Items.Count > 0)
            {
                cboDataSource.SelectedIndex = cboDataSource.Items.Count - 1;
            }
        }
        #endregion

        public System.Drawing.Color GraphColor
        {
            get { return ucDrawOptions1.cbDrawColor.SelectedColor; }
            // The setter swallows any exception raised by the colour picker.
            set { try { ucDrawOptions1.cbDrawColor.SelectedColor = value; } catch { } }
        }

        void cmdCancel_Click(object sender, EventArgs e)
        {
            // Runs alongside the close that the button's DialogResult triggers, and calls StepBack
            // on the shared colour cycler.
            Program.ColorCycler.StepBack();
        }
    }

}
