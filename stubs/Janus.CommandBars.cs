// Stand-in for the Janus Windows Forms controls (Janus.Windows.UI.CommandBars: command manager,
// rebars, command bars and commands), written from the callers in 001_InterReg/src and built on
// the standard ToolStrip.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

namespace Janus.Windows.UI.CommandBars
{
    public enum CommandType { Command, Separator, CheckButton }
    public enum CommandStyle { Default, ImageOnly, TextImage, ImageAndText }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command)
        {
            Command = command;
        }

        public UICommand Command { get; }
    }

    public class UIContextMenu
    {
        public string Key { get; set; }
    }

    /// <summary>
    /// Holds the commands that the bars show by key: a bar's command with the same key as one
    /// of the manager's is a copy of it, sharing its Click, Enabled, Checked, type and submenu.
    /// </summary>
    public class UICommandManager : Component, ISupportInitialize
    {
        private UIRebar topRebar, bottomRebar, leftRebar, rightRebar;

        public UICommandManager(IContainer container)
        {
            container.Add(this);
            Commands = new UICommandCollection(this);
        }

        public UICommandCollection Commands { get; }
        public List<UICommandBar> CommandBars { get; } = new List<UICommandBar>();
        public Control ContainerControl { get; set; }
        public UIContextMenu EditContextMenu { get; } = new UIContextMenu();
        public Guid Id { get; set; }
        public ImageList ImageList { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }

        /// <summary>Raised after the Click of any command of this manager's bars, as for the recent-file entries.</summary>
        public event CommandEventHandler CommandClick;

        public UIRebar TopRebar
        {
            get { return topRebar; }
            set { topRebar = Dock(value, DockStyle.Top); }
        }

        public UIRebar BottomRebar
        {
            get { return bottomRebar; }
            set { bottomRebar = Dock(value, DockStyle.Bottom); }
        }

        public UIRebar LeftRebar
        {
            get { return leftRebar; }
            set { leftRebar = Dock(value, DockStyle.Left); }
        }

        public UIRebar RightRebar
        {
            get { return rightRebar; }
            set { rightRebar = Dock(value, DockStyle.Right); }
        }

        private static UIRebar Dock(UIRebar rebar, DockStyle dock)
        {
            if (rebar != null)
            {
                rebar.Dock = dock;
            }
            return rebar;
        }

        internal void OnCommandClick(CommandEventArgs e)
        {
            CommandClick?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (UICommandBar bar in CommandBars)
            {
                bar.Rebuild();
            }
        }
    }

    /// <summary>The strip along one edge of the container that holds command bars; as high as they are.</summary>
    public class UIRebar : Panel, ISupportInitialize
    {
        public UIRebar()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public UICommandManager CommandManager { get; set; }
        public List<UICommandBar> CommandBars { get; } = new List<UICommandBar>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A tool bar or menu bar showing its commands; commands with commands below them drop down.</summary>
    public class UICommandBar : ToolStrip, ISupportInitialize
    {
        private InheritableBoolean wrappable;

        public UICommandBar()
        {
            Commands = new UICommandCollection(this);
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public UICommandManager CommandManager { get; set; }
        public UICommandCollection Commands { get; }
        public CommandStyle CommandsStyle { get; set; }
        public bool FullRow { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean LockCommandBar { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }

        /// <summary>True: the commands wrap onto further rows instead of overflowing.</summary>
        public InheritableBoolean Wrappable
        {
            get { return wrappable; }
            set
            {
                wrappable = value;
                LayoutStyle = value == InheritableBoolean.True ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            }
        }

        internal void Rebuild()
        {
            Items.Clear();
            foreach (UICommand command in Commands)
            {
                Items.Add(command.CreateItem(false));
            }
        }

        /// <summary>Shows the commands' current text, Enabled and Checked on their items.</summary>
        internal static void Sync(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                (item.Tag as UICommand)?.Apply(item);
                if (item is ToolStripDropDownItem dropDown)
                {
                    Sync(dropDown.DropDownItems);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Rebuild();
        }
    }

    /// <summary>
    /// The commands of a manager, a bar or a command (its submenu). Keys may repeat; the
    /// string indexer finds the first command with the key.
    /// </summary>
    public class UICommandCollection : Collection<UICommand>
    {
        private readonly object owner;

        internal UICommandCollection(object owner)
        {
            this.owner = owner;
        }

        public UICommand this[string key]
        {
            get
            {
                foreach (UICommand command in this)
                {
                    if (command.Key == key)
                    {
                        return command;
                    }
                }
                return null;
            }
        }

        public bool Contains(string key)
        {
            return this[key] != null;
        }

        public void AddRange(UICommand[] commands)
        {
            foreach (UICommand command in commands)
            {
                Add(command);
            }
        }

        protected override void InsertItem(int index, UICommand item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            (owner as UICommandBar)?.Rebuild();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            (owner as UICommandBar)?.Rebuild();
        }
    }

    public class UICommand : Component
    {
        private readonly UICommandCollection commands;
        private string text;
        private CommandType commandType;
        private InheritableBoolean enabled;
        private bool isChecked;

        public UICommand(string key)
        {
            Key = key;
            commands = new UICommandCollection(this);
        }

        public UICommand(string key, string text)
            : this(key)
        {
            this.text = text;
        }

        public UICommand(string key, string text, CommandType commandType)
            : this(key, text)
        {
            this.commandType = commandType;
        }

        public string Key { get; }
        public string Name { get; set; }
        public string TagString { get; set; }
        public CommandStyle CommandStyle { get; set; }

        /// <summary>Raised on the manager's command when it or a copy of it is clicked.</summary>
        public event CommandEventHandler Click;

        /// <summary>The manager, bar or command whose collection holds this command.</summary>
        internal object Owner { get; set; }

        internal UICommandManager Manager
        {
            get
            {
                if (Owner is UICommand parent)
                {
                    return parent.Manager;
                }
                return Owner as UICommandManager ?? (Owner as UICommandBar)?.CommandManager;
            }
        }

        /// <summary>The manager's command with this key; the command itself if there is none.</summary>
        internal UICommand Master
        {
            get { return Manager?.Commands[Key] ?? this; }
        }

        /// <summary>The submenu, shared with the manager's command of the same key.</summary>
        public UICommandCollection Commands
        {
            get { return Master.commands; }
        }

        public string Text
        {
            get { return string.IsNullOrEmpty(text) && Master != this ? Master.Text : text ?? ""; }
            set { text = value; Changed(); }
        }

        public CommandType CommandType
        {
            get { return commandType == CommandType.Command && Master != this ? Master.CommandType : commandType; }
            set { commandType = value; Changed(); }
        }

        public InheritableBoolean Enabled
        {
            get { return Master.enabled; }
            set { Master.enabled = value; Changed(); }
        }

        public InheritableBoolean Checked
        {
            get { return IsChecked ? InheritableBoolean.True : InheritableBoolean.False; }
            set { IsChecked = value == InheritableBoolean.True; }
        }

        public bool IsChecked
        {
            get { return Master.isChecked; }
            set { Master.isChecked = value; Changed(); }
        }

        /// <summary>A check button toggles first; then the manager's command raises Click.</summary>
        internal void PerformClick()
        {
            if (!Inheritable.IsTrue(Enabled, true))
            {
                return;
            }
            if (CommandType == CommandType.CheckButton)
            {
                IsChecked = !IsChecked;
            }
            var e = new CommandEventArgs(this);
            UICommand master = Master;
            master.Click?.Invoke(master, e);
            if (master != this)
            {
                Click?.Invoke(this, e);
            }
            Manager?.OnCommandClick(e);
        }

        private void Changed()
        {
            UICommandManager manager = Manager;
            if (manager != null)
            {
                foreach (UICommandBar bar in manager.CommandBars)
                {
                    UICommandBar.Sync(bar.Items);
                }
            }
            for (object owner = Owner; owner != null; owner = (owner as UICommand)?.Owner)
            {
                if (owner is UICommandBar bar)
                {
                    UICommandBar.Sync(bar.Items);
                }
            }
        }

        internal ToolStripItem CreateItem(bool inMenu)
        {
            if (CommandType == CommandType.Separator)
            {
                return new ToolStripSeparator { Tag = this };
            }
            ToolStripItem item;
            if (Commands.Count > 0)
            {
                ToolStripDropDownItem dropDown = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton { ShowDropDownArrow = false };
                // The submenu is made again each time it opens, so that it shows the commands
                // inserted or removed since.
                FillDropDown(dropDown);
                dropDown.DropDownOpening += (sender, e) => FillDropDown(dropDown);
                item = dropDown;
            }
            else
            {
                item = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                item.Click += (sender, e) => PerformClick();
            }
            item.Tag = this;
            Apply(item);
            return item;
        }

        private void FillDropDown(ToolStripDropDownItem dropDown)
        {
            dropDown.DropDownItems.Clear();
            foreach (UICommand command in Commands)
            {
                dropDown.DropDownItems.Add(command.CreateItem(true));
            }
        }

        internal void Apply(ToolStripItem item)
        {
            // Without the images of the original, a command shows its text, or else its key.
            item.Text = Text.Length > 0 ? Text : Key;
            item.Enabled = Inheritable.IsTrue(Enabled, true);
            if (item is ToolStripButton button)
            {
                button.Checked = IsChecked;
            }
            else if (item is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = IsChecked;
            }
        }
    }
}
