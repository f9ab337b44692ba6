// Stand-in for the Janus Windows Forms controls (Janus.Windows.EditControls and
// Janus.Windows.GridEX.EditControls: buttons, check and radio boxes, combo boxes, group boxes,
// the colour button and its picker, the font picker, the edit box and the integer up-down),
// written from the callers in 001_InterReg/src and built on the standard controls.

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;

namespace Janus.Windows.EditControls
{
    public enum ComboStyle { Combo, DropDownList }
    public enum FrameStyle { Default, Bottom }

    public class UIButton : Button
    {
        public VisualStyle VisualStyle { get; set; }
    }

    public class UICheckBox : CheckBox
    {
        public VisualStyle VisualStyle { get; set; }
    }

    public class UIRadioButton : RadioButton
    {
        public VisualStyle VisualStyle { get; set; }
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public UIGroupBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public PanelVisualStyle VisualStyle { get; set; }
        public FrameStyle FrameStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>An entry of a UIComboBox: the text shown and the value it stands for.</summary>
    public class UIComboBoxItem
    {
        public UIComboBoxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }

        internal UIComboBoxItemCollection Owner { get; set; }

        /// <summary>The position in the combo box's items; -1 outside one.</summary>
        public int Index
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class UIComboBoxItemCollection : Collection<UIComboBoxItem>
    {
        private readonly ComboBox.ObjectCollection shown;

        internal UIComboBoxItemCollection(ComboBox.ObjectCollection shown)
        {
            this.shown = shown;
        }

        /// <summary>An entry is added as it is; any other value as an entry showing its text.</summary>
        public void Add(object value)
        {
            base.Add(value as UIComboBoxItem ?? new UIComboBoxItem(value.ToString(), value));
        }

        public void Add(string text, object value)
        {
            base.Add(new UIComboBoxItem(text, value));
        }

        public void AddRange(UIComboBoxItem[] items)
        {
            foreach (UIComboBoxItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, UIComboBoxItem item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            shown.Insert(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            shown.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            foreach (UIComboBoxItem item in this)
            {
                item.Owner = null;
            }
            base.ClearItems();
            shown.Clear();
        }
    }

    /// <summary>A combo box of text/value entries; the text can be edited unless ComboStyle is DropDownList.</summary>
    public class UIComboBox : ComboBox
    {
        public UIComboBox()
        {
            Items = new UIComboBoxItemCollection(base.Items);
        }

        public new UIComboBoxItemCollection Items { get; }
        public VisualStyle VisualStyle { get; set; }

        public ComboStyle ComboStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo; }
            set { DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>
        /// The stored value of the selected entry; null without one, or when the text typed
        /// in is not that entry's. Setting it selects the first entry whose value equals it
        /// and throws if there is none.
        /// </summary>
        public new object SelectedValue
        {
            get
            {
                int index = SelectedIndex;
                if (index < 0 || (DropDownStyle != ComboBoxStyle.DropDownList && Items[index].Text != Text))
                {
                    return null;
                }
                return Items[index].Value;
            }
            set
            {
                foreach (UIComboBoxItem item in Items)
                {
                    if (Equals(item.Value, value))
                    {
                        SelectedIndex = item.Index;
                        return;
                    }
                }
                throw new ArgumentException("No entry has the value " + value + ".", nameof(value));
            }
        }
    }

    /// <summary>A drop-down list of the installed font families.</summary>
    public class UIFontPicker : ComboBox
    {
        public UIFontPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (FontFamily family in FontFamily.Families)
            {
                base.Items.Add(family.Name);
            }
        }

        public VisualStyle VisualStyle { get; set; }

        /// <summary>The selected family, else the default sans serif; set, it selects the family of that name.</summary>
        public new FontFamily SelectedValue
        {
            get { return SelectedIndex < 0 ? FontFamily.GenericSansSerif : new FontFamily((string)SelectedItem); }
            set { SelectedIndex = base.Items.IndexOf(value.Name); }
        }
    }

    /// <summary>A button showing a colour; a click drops down a UIColorPicker to choose another.</summary>
    public class UIColorButton : Button
    {
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown();
        private Color selectedColor = Color.Black;

        public UIColorButton()
        {
            ColorPicker = new UIColorPicker();
            ColorPicker.ColorChosen += (sender, e) =>
            {
                dropDown.Close();
                SelectedColor = ColorPicker.SelectedColor;
            };
            ColorPicker.MoreColorsButtonClick += (sender, e) => dropDown.Close();
            dropDown.Items.Add(new ToolStripControlHost(ColorPicker) { AutoSize = false });
        }

        public UIColorPicker ColorPicker { get; }
        public VisualStyle VisualStyle { get; set; }

        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ColorPicker.SelectedColor = selectedColor;
            dropDown.Items[0].Size = ColorPicker.Size;
            dropDown.Show(this, 0, Height);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle swatch = Rectangle.Inflate(ClientRectangle, -5, -5);
            using (var brush = new SolidBrush(selectedColor))
            {
                pevent.Graphics.FillRectangle(brush, swatch);
            }
            pevent.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }

    /// <summary>
    /// A palette of colours, with a button for the automatic colour and one for more colours;
    /// the latter only raises MoreColorsButtonClick, whose handler chooses the colour.
    /// </summary>
    public class UIColorPicker : UserControl
    {
        private const int Columns = 8;
        private const int Cell = 18;
        private static readonly Color[] Palette =
        {
            Color.Black, Color.Brown, Color.DarkOliveGreen, Color.DarkGreen, Color.DarkSlateBlue, Color.Navy, Color.Indigo, Color.DimGray,
            Color.DarkRed, Color.DarkOrange, Color.Olive, Color.Green, Color.Teal, Color.Blue, Color.SlateGray, Color.Gray,
            Color.Red, Color.Orange, Color.YellowGreen, Color.SeaGreen, Color.MediumTurquoise, Color.RoyalBlue, Color.Purple, Color.DarkGray,
            Color.Magenta, Color.Gold, Color.Yellow, Color.Lime, Color.Cyan, Color.DeepSkyBlue, Color.Tomato, Color.Silver,
            Color.Pink, Color.Tan, Color.LightYellow, Color.LightGreen, Color.LightCyan, Color.LightSkyBlue, Color.Lavender, Color.White
        };

        private readonly Button automatic = new Button();
        private readonly Button more = new Button();

        public UIColorPicker()
        {
            automatic.Text = "Automatic";
            automatic.Dock = DockStyle.Top;
            automatic.Visible = false;
            automatic.Click += (sender, e) => Choose(AutomaticColor);
            more.Dock = DockStyle.Bottom;
            more.Click += (sender, e) => MoreColorsButtonClick?.Invoke(this, EventArgs.Empty);
            Controls.Add(automatic);
            Controls.Add(more);
            // A smaller size (from the form's resources) would cut off the palette.
            MinimumSize = new Size(Columns * Cell + 8, 5 * Cell + 2 * more.Height + 8);
            Size = MinimumSize;
        }

        public Color AutomaticColor { get; set; } = Color.Black;
        public Color SelectedColor { get; set; }
        public new Janus.Windows.UI.BorderStyle BorderStyle { get; set; }

        public string MoreColorsButtonText
        {
            get { return more.Text; }
            set { more.Text = value; }
        }

        public bool ShowAutomaticButton
        {
            get { return automatic.Visible; }
            set { automatic.Visible = value; }
        }

        public event EventHandler MoreColorsButtonClick;

        internal event EventHandler ColorChosen;

        private Rectangle CellBounds(int index)
        {
            int top = automatic.Visible ? automatic.Bottom : 0;
            return new Rectangle(4 + index % Columns * Cell, top + 4 + index / Columns * Cell, Cell - 2, Cell - 2);
        }

        private void Choose(Color color)
        {
            SelectedColor = color;
            ColorChosen?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Palette.Length; i++)
            {
                Rectangle r = CellBounds(i);
                using (var brush = new SolidBrush(Palette[i]))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
                e.Graphics.DrawRectangle(Palette[i].ToArgb() == SelectedColor.ToArgb() ? Pens.Black : SystemPens.ControlDark, r);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < Palette.Length; i++)
            {
                if (CellBounds(i).Contains(e.Location))
                {
                    Choose(Palette[i]);
                    return;
                }
            }
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public enum EditButtonStyle { NoButton, Ellipsis }

    /// <summary>
    /// A text box; with ButtonStyle Ellipsis a "..." button over its right end raises
    /// ButtonClick. The button sits beside the box in its parent, as Mono's text box paints
    /// over controls inside it.
    /// </summary>
    public class EditBox : TextBox
    {
        private readonly Button button = new Button();
        private EditButtonStyle buttonStyle;

        public EditBox()
        {
            // The dots are drawn here: Mono leaves out a button text that does not fit its height.
            button.Paint += (sender, e) => TextRenderer.DrawText(e.Graphics, "...", button.Font, button.ClientRectangle, button.ForeColor);
            button.Visible = false;
            button.Click += (sender, e) => ButtonClick?.Invoke(this, EventArgs.Empty);
        }

        public Janus.Windows.GridEX.VisualStyle VisualStyle { get; set; }

        public event EventHandler ButtonClick;

        public EditButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; PlaceButton(); }
        }

        private void PlaceButton()
        {
            button.Visible = buttonStyle == EditButtonStyle.Ellipsis && Visible && Parent != null;
            if (!button.Visible)
            {
                return;
            }
            if (button.Parent != Parent)
            {
                Parent.Controls.Add(button);
            }
            button.Bounds = new Rectangle(Right - Height - 4, Top, Height + 4, Height);
            button.Enabled = Enabled;
            button.BringToFront();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            PlaceButton();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            PlaceButton();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceButton();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PlaceButton();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            PlaceButton();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                button.Dispose();
            }
            base.Dispose(disposing);
        }

        public new Janus.Windows.GridEX.BorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? Janus.Windows.GridEX.BorderStyle.None : Janus.Windows.GridEX.BorderStyle.Default; }
            set { base.BorderStyle = value == Janus.Windows.GridEX.BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }
    }

    public class IntegerUpDown : NumericUpDown
    {
        public Janus.Windows.GridEX.VisualStyle VisualStyle { get; set; }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }
}
