/*
 * User control holding the draw colour button used by frmTangent and frmTrendMedian. Each
 * construction takes the next colour from Program.ColorCycler, and those dialogs' Cancel handlers
 * call StepBack to pair with it. More Colors opens the system colour dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI;
using KS.VisualStyles;
using System.Drawing;

namespace InterReg {
	/// <summary>
	/// Summary description for ucDrawOptions.
	/// </summary>
	public class ucDrawOptions : KS.VisualStyles.VistaControl {
		#region Variables

		private System.ComponentModel.IContainer components;
		internal Janus.Windows.EditControls.UIColorButton cbDrawColor;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Label lblDrawColor;
		#endregion
		
		#region Implementation

		public ucDrawOptions() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so it replaces the designer default RoyalBlue.
			cbDrawColor.SelectedColor = Program.ColorCycler.PopColor();
			cbDrawColor.ColorPicker.MoreColorsButtonText = Properties.Resources.MoreColors;
		}


		/// <summary>
		/// Nothing to check; always reports valid.
		/// </summary>
		public bool IsValid() {
			return true;
		}

		#endregion


		#region Event Handlers

		/// <summary>
		/// The chosen colour is applied only when the dialog returns OK, and the dialog is disposed
		/// in either case.
		/// </summary>
		private void cbDrawColor_ColorPicker_MoreColorsButtonClick(object sender, EventArgs e) {
			ColorDialog colors = new ColorDialog();
			colors.FullOpen = true;
			colors.AnyColor = true;
			if (colors.ShowDialog(this) == DialogResult.OK) {
				cbDrawColor.SelectedColor = colors.Color;
			}
			colors.Dispose();
			colors = null;
		}
		#endregion


		#region Standard Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDrawOptions));
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.cbDrawColor = new Janus.Windows.EditControls.UIColorButton();
			this.lblDrawColor = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.cbDrawColor);
			this.uiGroupBox1.Controls.Add(this.lblDrawColor);
			resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// cbDrawColor
			// 
			this.cbDrawColor.ColorPicker.AutomaticColor = ((System.Drawing.Color)(resources.GetObject("cbDrawColor.ColorPicker.AutomaticColor")));
			this.cbDrawColor.ColorPicker.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			this.cbDrawColor.ColorPicker.Location = ((System.Drawing.Point)(resources.GetObject("cbDrawColor.ColorPicker.Location")));
			this.cbDrawColor.ColorPicker.Name = "";
			this.cbDrawColor.ColorPicker.ShowAutomaticButton = ((bool)(resources.GetObject("cbDrawColor.ColorPicker.ShowAutomaticButton")));
			this.cbDrawColor.ColorPicker.Size = ((System.Drawing.Size)(resources.GetObject("cbDrawColor.ColorPicker.Size")));
			this.cbDrawColor.ColorPicker.TabIndex = ((int)(resources.GetObject("cbDrawColor.ColorPicker.TabIndex")));
			this.cbDrawColor.ColorPicker.MoreColorsButtonClick += new System.EventHandler(this.cbDrawColor_ColorPicker_MoreColorsButtonClick);
			resources.ApplyResources(this.cbDrawColor, "cbDrawColor");
			this.cbDrawColor.Name = "cbDrawColor";
			this.cbDrawColor.SelectedColor = System.Drawing.Color.RoyalBlue;
			this.cbDrawColor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// lblDrawColor
			// 
			resources.ApplyResources(this.lblDrawColor, "lblDrawColor");
			this.lblDrawColor.Name = "lblDrawColor";
			// 
			// ucDrawOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.uiGroupBox1);
			this.Name = "ucDrawOptions";
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
