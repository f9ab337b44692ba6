// Stand-in for the Janus Windows Forms controls (Janus.Windows.UI.Dock: the panel manager, panel
// groups and panels), written from the callers in 001_InterReg/src and built on the standard Panel.
// Panels are docked and tiled as AddDockPanelInfo lays them out; they do not float.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

namespace Janus.Windows.UI.Dock
{
    public enum PanelGroupStyle { Panel, PanelGroup, HorizontalTiles, Tab }
    public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }
    public enum PanelInnerAreaStyle { Default, Dialog, Flat, ContainerPanel, UseFormFace, UseTransparentBackground }
    public enum PanelVisualStyle { Office2003, Office2007 }

    public class PanelSettings
    {
        public bool CaptionVisible { get; set; } = true;
        public PanelInnerAreaStyle InnerAreaStyle { get; set; }
    }

    public class UIPanelManager : Component, ISupportInitialize
    {
        private readonly Dictionary<Guid, int> sizes = new Dictionary<Guid, int>();
        private readonly Dictionary<Guid, KeyValuePair<PanelDockStyle, Size>> docks = new Dictionary<Guid, KeyValuePair<PanelDockStyle, Size>>();

        public UIPanelManager(IContainer container)
        {
            container.Add(this);
        }

        public Control ContainerControl { get; set; }
        public PanelSettings DefaultPanelSettings { get; } = new PanelSettings();
        public List<UIPanelBase> Panels { get; } = new List<UIPanelBase>();

        public void BeginPanelInfo()
        {
            sizes.Clear();
            docks.Clear();
        }

        /// <summary>A group docked to an edge of the container, with its size.</summary>
        public void AddDockPanelInfo(Guid panelId, PanelGroupStyle groupStyle, PanelDockStyle dockStyle, bool staticGroup, Size size, bool visible)
        {
            docks[panelId] = new KeyValuePair<PanelDockStyle, Size>(dockStyle, size);
        }

        /// <summary>A group inside another group, with its share of the parent's width or height.</summary>
        public void AddDockPanelInfo(Guid panelId, Guid parentId, PanelGroupStyle groupStyle, bool staticGroup, int size, bool visible)
        {
            sizes[panelId] = size;
        }

        /// <summary>A panel inside a group, with its share of the group's width or height.</summary>
        public void AddDockPanelInfo(Guid panelId, Guid parentId, int size, bool visible)
        {
            sizes[panelId] = size;
        }

        public void AddFloatingPanelInfo(Guid panelId, PanelGroupStyle groupStyle, bool staticGroup, Point location, Size size, bool visible)
        {
        }

        public void AddFloatingPanelInfo(Guid panelId, Point location, Size size, bool visible)
        {
        }

        public void EndPanelInfo()
        {
            foreach (UIPanelBase panel in Panels)
            {
                Apply(panel);
            }
        }

        private void Apply(UIPanelBase panel)
        {
            panel.Manager = this;
            if (sizes.TryGetValue(panel.Id, out int size))
            {
                panel.Share = size;
            }
            if (docks.TryGetValue(panel.Id, out KeyValuePair<PanelDockStyle, Size> dock))
            {
                panel.Size = dock.Value;
                panel.Dock = dock.Key == PanelDockStyle.Left ? DockStyle.Left
                    : dock.Key == PanelDockStyle.Right ? DockStyle.Right
                    : dock.Key == PanelDockStyle.Top ? DockStyle.Top
                    : dock.Key == PanelDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Fill;
            }
            if (panel is UIPanelGroup group)
            {
                foreach (UIPanelBase child in group.Panels)
                {
                    Apply(child);
                }
            }
            panel.UpdateCaption();
        }

        public void BeginInit()
        {
        }

        /// <summary>Lays the panels out again after the designer code has set their properties.</summary>
        public void EndInit()
        {
            EndPanelInfo();
        }
    }

    /// <summary>A panel or a group of panels, with an optional caption bar showing its Text.</summary>
    public class UIPanelBase : Panel, ISupportInitialize
    {
        private readonly Label caption = new Label();
        private InheritableBoolean captionVisible;

        public UIPanelBase()
        {
            caption.Dock = DockStyle.Top;
            caption.Height = caption.Font.Height + 6;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.BackColor = SystemColors.ControlDark;
            caption.ForeColor = SystemColors.ControlLightLight;
            Controls.Add(caption);
        }

        public Guid Id { get; set; }

        public InheritableBoolean CaptionVisible
        {
            get { return captionVisible; }
            set { captionVisible = value; UpdateCaption(); }
        }

        internal UIPanelManager Manager { get; set; }

        /// <summary>The width or height given by AddDockPanelInfo, shared out among the group's panels.</summary>
        internal int Share { get; set; }

        internal void UpdateCaption()
        {
            caption.Visible = Inheritable.IsTrue(captionVisible, Manager == null || Manager.DefaultPanelSettings.CaptionVisible);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            caption.Text = Text;
            // A tab shows the text of its panel.
            Parent?.PerformLayout();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UIPanelInnerContainer : Panel
    {
    }

    public class UIPanel : UIPanelBase
    {
        private UIPanelInnerContainer innerContainer;

        public UIPanel()
        {
            MinimumSize = new Size(-1, -1);
            MaximumSize = new Size(-1, -1);
        }

        public InheritableBoolean AllowResize { get; set; }
        public PanelInnerAreaStyle InnerAreaStyle { get; set; }

        /// <summary>A width or height of -1 leaves that side free; the group keeps a panel within these.</summary>
        public new Size MinimumSize { get; set; }

        /// <summary>A width or height of -1 leaves that side free; the group keeps a panel within these.</summary>
        public new Size MaximumSize { get; set; }

        public UIPanelInnerContainer InnerContainer
        {
            get { return innerContainer; }
            set
            {
                innerContainer = value;
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
                Controls.SetChildIndex(value, 0);
            }
        }
    }

    public class UIPanelCollection : Collection<UIPanelBase>
    {
        private readonly UIPanelGroup group;

        internal UIPanelCollection(UIPanelGroup group)
        {
            this.group = group;
        }

        protected override void InsertItem(int index, UIPanelBase item)
        {
            base.InsertItem(index, item);
            group.Body.Controls.Add(item);
        }
    }

    /// <summary>
    /// A group of panels: tiled side by side at the top level and one above the other one level
    /// down, in shares of the sizes given to AddDockPanelInfo; or, in the Tab style of a group
    /// that is not static, one panel at a time with a tab for each.
    /// </summary>
    public class UIPanelGroup : UIPanelBase
    {
        private readonly ToolStrip tabs = new ToolStrip();
        private PanelGroupStyle groupStyle;
        private UIPanelBase selectedPanel;

        public UIPanelGroup()
        {
            Panels = new UIPanelCollection(this);
            Body.Dock = DockStyle.Fill;
            Body.Layout += (sender, e) => LayoutPanels();
            Controls.Add(Body);
            Controls.SetChildIndex(Body, 0);
            tabs.Dock = DockStyle.Bottom;
            tabs.GripStyle = ToolStripGripStyle.Hidden;
            tabs.Visible = false;
            Controls.Add(tabs);
        }

        internal Panel Body { get; } = new Panel();
        public UIPanelCollection Panels { get; }
        public bool StaticGroup { get; set; }

        public PanelGroupStyle GroupStyle
        {
            get { return groupStyle; }
            set { groupStyle = value; Body.PerformLayout(); }
        }

        /// <summary>The panel shown in the Tab style.</summary>
        public UIPanelBase SelectedPanel
        {
            get { return selectedPanel ?? (Panels.Count > 0 ? Panels[0] : null); }
        }

        public void SelectPanel(UIPanelBase panel, bool focus)
        {
            selectedPanel = panel;
            Body.PerformLayout();
            if (focus)
            {
                panel.Focus();
            }
        }

        private void LayoutPanels()
        {
            Rectangle area = Body.ClientRectangle;
            // A static group keeps all its panels in view, also in the Tab style: the dialog
            // frmImportOptions tiles its options and its button panel so.
            bool tabbed = groupStyle == PanelGroupStyle.Tab && !StaticGroup;
            tabs.Visible = tabbed;
            if (tabbed)
            {
                while (tabs.Items.Count > Panels.Count)
                {
                    tabs.Items.RemoveAt(tabs.Items.Count - 1);
                }
                for (int i = 0; i < Panels.Count; i++)
                {
                    if (i == tabs.Items.Count)
                    {
                        int index = i;
                        tabs.Items.Add("", null, (sender, e) => SelectPanel(Panels[index], false));
                    }
                    UIPanelBase panel = Panels[i];
                    tabs.Items[i].Text = panel.Text;
                    ((ToolStripButton)tabs.Items[i]).Checked = panel == SelectedPanel;
                    panel.Bounds = area;
                    panel.Visible = panel == SelectedPanel;
                }
                tabs.PerformLayout();
                return;
            }
            bool across = true;
            for (Control parent = Parent; parent != null; parent = parent.Parent)
            {
                across ^= parent is UIPanelGroup;
            }
            // Panels whose least and most size agree keep that size; the others share the rest.
            int free = across ? area.Width : area.Height;
            int shares = 0;
            foreach (UIPanelBase panel in Panels)
            {
                int pinned = Pinned(panel, across);
                free -= pinned;
                shares += pinned > 0 ? 0 : Math.Max(panel.Share, 1);
            }
            int at = 0;
            foreach (UIPanelBase panel in Panels)
            {
                int size = Pinned(panel, across);
                if (size == 0)
                {
                    size = Math.Max(free, 0) * Math.Max(panel.Share, 1) / Math.Max(shares, 1);
                }
                panel.Bounds = across ? new Rectangle(at, 0, size, area.Height) : new Rectangle(0, at, area.Width, size);
                panel.Visible = true;
                at += size;
            }
        }

        private static int Pinned(UIPanelBase panel, bool across)
        {
            var p = panel as UIPanel;
            if (p == null)
            {
                return 0;
            }
            int min = across ? p.MinimumSize.Width : p.MinimumSize.Height;
            int max = across ? p.MaximumSize.Width : p.MaximumSize.Height;
            return min > 0 && min == max ? min : 0;
        }
    }
}
