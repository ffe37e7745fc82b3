// Stand-in for DevExpress WinForms v20.1 (DevExpress.XtraLayout, DevExpress.XtraLayout.Utils): a layout
// control that stacks its items (a caption beside each control) and its groups, makes its items, groups and
// tabbed groups through its Create* factories, and saves and restores its layout as XML, making the items it
// restores through its implementor's CreateItemByType. Written from the calls of JalroNix; drawn plainly.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    /// <summary>The space around the content of a layout item.</summary>
    public struct Padding
    {
        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    /// <summary>What owns the items of a layout.</summary>
    public interface ILayoutControlOwner
    {
    }

    /// <summary>An element of a layout: an item showing a control, or a group of items.</summary>
    [DesignerCategory("Code")]
    public class BaseLayoutItem : Component
    {
        private LayoutVisibility m_Visibility = LayoutVisibility.Always;

        public BaseLayoutItem()
        {
            Name = string.Empty;
            Text = string.Empty;
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public LayoutGroup Parent { get; internal set; }

        public LayoutVisibility Visibility
        {
            get { return m_Visibility; }
            set
            {
                m_Visibility = value;
                Relayout();
            }
        }

        /// <summary>The name the layout stores for the type of this item.</summary>
        public virtual string TypeName
        {
            get { return "BaseLayoutItem"; }
        }

        public Padding Padding
        {
            // In this stub the padding is read-only and always the default. DevExpress lets a
            // layout item's Padding be set.
            get { return DefaultPaddings; }
        }

        protected virtual Padding DefaultPaddings
        {
            get { return new Padding(5); }
        }

        /// <summary>Whether the item is shown when the program runs.</summary>
        internal bool IsVisibleAtRuntime
        {
            get { return m_Visibility == LayoutVisibility.Always || m_Visibility == LayoutVisibility.OnlyInRuntime; }
        }

        internal virtual LayoutControl Owner
        {
            get { return Parent != null ? Parent.Owner : null; }
        }

        internal Rectangle TextBounds { get; set; }

        internal void Relayout()
        {
            if (Owner != null)
            {
                Owner.PerformLayout();
                Owner.Invalidate();
            }
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control m_Control;

        public LayoutControlItem()
        {
        }

        public LayoutControlItem(LayoutControlGroup parent)
        {
            if (parent != null)
            {
                parent.Items.Add(this);
            }
        }

        public LayoutControlItem(LayoutControl layoutControl, Control control)
        {
            layoutControl.Root.Items.Add(this);
            Control = control;
        }

        /// <summary>The control the item shows; it becomes a child of the layout control.</summary>
        public Control Control
        {
            get { return m_Control; }
            set
            {
                m_Control = value;
                if (m_Control != null && Owner != null && m_Control.Parent != Owner)
                {
                    Owner.Controls.Add(m_Control);
                }
                Relayout();
            }
        }

        public override string TypeName
        {
            get { return "LayoutControlItem"; }
        }
    }

    /// <summary>The items of a group.</summary>
    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutGroup m_Group;

        public LayoutGroupItemCollection(LayoutGroup group)
        {
            m_Group = group;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            if (item.Parent != null)
            {
                item.Parent.Items.Remove(item);
            }
            base.InsertItem(index, item);
            item.Parent = m_Group;
            if (string.IsNullOrEmpty(item.Name) && m_Group.Owner != null)
            {
                item.Name = m_Group.Owner.NewItemName();
            }
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null && controlItem.Control != null)
            {
                controlItem.Control = controlItem.Control;
            }
            m_Group.Relayout();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            m_Group.Relayout();
        }

        protected override void ClearItems()
        {
            foreach (BaseLayoutItem item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
            m_Group.Relayout();
        }
    }

    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            GroupBordersVisible = true;
        }

        public LayoutGroup(LayoutGroup parent)
            : this()
        {
            if (parent != null)
            {
                parent.Items.Add(this);
            }
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public bool GroupBordersVisible { get; set; }

        internal LayoutControl OwnerControl { get; set; }

        internal override LayoutControl Owner
        {
            get { return OwnerControl ?? base.Owner; }
        }

        /// <summary>Adds an item made by the layout control's CreateLayoutItem.</summary>
        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = (LayoutControlItem)Owner.CreateLayoutItem(this);
            if (item.Parent != this)
            {
                Items.Add(item);
            }
            item.Text = text;
            item.Control = control;
            return item;
        }

        /// <summary>Adds a group made by the layout control's CreateLayoutGroup.</summary>
        public LayoutGroup AddGroup(string text)
        {
            LayoutGroup group = Owner.CreateLayoutGroup(this);
            if (group.Parent != this)
            {
                Items.Add(group);
            }
            group.Text = text;
            return group;
        }

        /// <summary>Adds a tabbed group made by the layout control's CreateTabbedGroup.</summary>
        public TabbedGroup AddTabbedGroup()
        {
            TabbedGroup group = Owner.CreateTabbedGroup(this);
            if (group.Parent != this)
            {
                Items.Add(group);
            }
            return group;
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup()
        {
        }

        public LayoutControlGroup(LayoutGroup parent)
            : base(parent)
        {
        }

        public override string TypeName
        {
            get { return "LayoutControlGroup"; }
        }
    }

    /// <summary>A group whose items are its pages.</summary>
    public class TabbedGroup : LayoutGroup
    {
        public TabbedGroup()
        {
        }

        public TabbedGroup(LayoutGroup parent)
            : base(parent)
        {
        }

        /// <summary>Adds a page, a group made by the layout control's CreateLayoutGroup.</summary>
        public LayoutGroup AddTabPage(string text)
        {
            return AddGroup(text);
        }
    }

    public class TabbedControlGroup : TabbedGroup
    {
        public TabbedControlGroup()
        {
        }

        public TabbedControlGroup(LayoutGroup parent)
            : base(parent)
        {
        }

        public override string TypeName
        {
            get { return "TabbedControlGroup"; }
        }
    }

    /// <summary>Makes the groups of a layout control and the items it restores.</summary>
    public class LayoutControlImplementor
    {
        public LayoutControlImplementor(ILayoutControlOwner owner)
        {
            Owner = owner;
        }

        public ILayoutControlOwner Owner { get; private set; }

        public virtual LayoutGroup CreateLayoutGroup(LayoutGroup parent)
        {
            return new LayoutControlGroup(parent);
        }

        public virtual TabbedGroup CreateTabbedGroup(LayoutGroup parent)
        {
            return new TabbedControlGroup(parent);
        }

        /// <summary>Makes an item of a type name stored in a layout.</summary>
        protected virtual BaseLayoutItem CreateItemByType(XtraPropertyInfo info, string typeStr)
        {
            switch (typeStr)
            {
                case "LayoutControlGroup":
                    return CreateLayoutGroup(null);
                case "TabbedControlGroup":
                    return CreateTabbedGroup(null);
                default:
                    return new LayoutControlItem();
            }
        }

        internal BaseLayoutItem CreateItem(string typeStr)
        {
            return CreateItemByType(new XtraPropertyInfo("TypeName", typeStr), typeStr);
        }
    }

    /// <summary>Arranges controls: each item shows its caption and its control within its padding, groups one under the other.</summary>
    public class LayoutControl : ContainerControl, ILayoutControlOwner, ISupportInitialize
    {
        private const int TEXT_WIDTH = 100;
        private const string ROOT_NAME = "Root";
        private readonly LayoutControlImplementor m_Implementor;
        private readonly LayoutControlGroup m_Root;
        private int m_ItemCount;

        public LayoutControl()
            : this(false, true)
        {
        }

        public LayoutControl(bool createFast)
            : this(false, true)
        {
        }

        public LayoutControl(bool fAllowUseSplitters, bool fAllowUseTabbedGroup)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            m_Implementor = CreateILayoutControlImplementorCore();
            m_Root = (LayoutControlGroup)m_Implementor.CreateLayoutGroup(null);
            m_Root.Name = ROOT_NAME;
            m_Root.OwnerControl = this;
        }

        public LayoutControlGroup Root
        {
            get { return m_Root; }
        }

        /// <summary>A name for an item added without one, as the layout stores items by name.</summary>
        internal string NewItemName()
        {
            return "layoutItem" + (++m_ItemCount);
        }

        public virtual BaseLayoutItem CreateLayoutItem(LayoutGroup parent)
        {
            return new LayoutControlItem(parent as LayoutControlGroup);
        }

        public virtual LayoutGroup CreateLayoutGroup(LayoutGroup parent)
        {
            return m_Implementor.CreateLayoutGroup(parent);
        }

        public virtual TabbedGroup CreateTabbedGroup(LayoutGroup parent)
        {
            return m_Implementor.CreateTabbedGroup(parent);
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            return m_Root.AddItem(text, control);
        }

        public LayoutGroup AddGroup(string text)
        {
            return m_Root.AddGroup(text);
        }

        public TabbedGroup AddTabbedGroup()
        {
            return m_Root.AddTabbedGroup();
        }

        protected virtual LayoutControlImplementor CreateILayoutControlImplementorCore()
        {
            return new LayoutControlImplementor(this);
        }

        /// <summary>
        /// Empty in this stub, unlike DevExpress, whose LayoutControl holds back layout updates
        /// between BeginInit and EndInit; here each change made during initialization lays the
        /// control out again at once.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }

        #region Save and restore

        /// <summary>Writes the items, their groups, captions, visibility and controls as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // This stub writes its own simple XML, a Layout element holding one flat Item element
            // per item, and not the XtraSerializer format that DevExpress's SaveLayoutToStream
            // writes. A layout saved by either one can't be read by the other's
            // RestoreLayoutFromStream.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CloseOutput = false;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("Layout");
                SaveGroup(writer, m_Root);
                writer.WriteEndElement();
            }
        }

        private static void SaveGroup(XmlWriter writer, LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Name", item.Name);
                writer.WriteAttributeString("TypeName", item.TypeName);
                writer.WriteAttributeString("Parent", group.Name);
                writer.WriteAttributeString("Text", item.Text);
                writer.WriteAttributeString("Visibility", item.Visibility.ToString());
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null)
                {
                    writer.WriteAttributeString("Control", controlItem.Control.Name);
                }
                writer.WriteEndElement();
                LayoutGroup childGroup = item as LayoutGroup;
                if (childGroup != null)
                {
                    SaveGroup(writer, childGroup);
                }
            }
        }

        /// <summary>Rebuilds the items from a saved layout; items it doesn't hold by name are made anew.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            Dictionary<string, BaseLayoutItem> existing = new Dictionary<string, BaseLayoutItem>();
            CollectItems(m_Root, existing);
            Dictionary<string, LayoutGroup> groups = new Dictionary<string, LayoutGroup>();
            groups[ROOT_NAME] = m_Root;
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            SuspendLayout();
            ClearGroup(m_Root);
            foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("Item"))
            {
                string name = element.GetAttribute("Name");
                BaseLayoutItem item;
                if (string.IsNullOrEmpty(name) || !existing.TryGetValue(name, out item))
                {
                    item = m_Implementor.CreateItem(element.GetAttribute("TypeName"));
                }
                LayoutGroup parent;
                if (!groups.TryGetValue(element.GetAttribute("Parent"), out parent))
                {
                    parent = m_Root;
                }
                parent.Items.Add(item);
                item.Name = name;
                item.Text = element.GetAttribute("Text");
                item.Visibility = (LayoutVisibility)Enum.Parse(typeof(LayoutVisibility), element.GetAttribute("Visibility"));
                LayoutGroup group = item as LayoutGroup;
                if (group != null && !string.IsNullOrEmpty(name))
                {
                    groups[name] = group;
                }
                LayoutControlItem controlItem = item as LayoutControlItem;
                string controlName = element.GetAttribute("Control");
                if (controlItem != null && !string.IsNullOrEmpty(controlName))
                {
                    Control[] found = Controls.Find(controlName, false);
                    controlItem.Control = found.Length > 0 ? found[0] : controlItem.Control;
                }
            }
            ResumeLayout();
        }

        private static void CollectItems(LayoutGroup group, Dictionary<string, BaseLayoutItem> items)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    items[item.Name] = item;
                }
                LayoutGroup childGroup = item as LayoutGroup;
                if (childGroup != null)
                {
                    CollectItems(childGroup, items);
                }
            }
        }

        private static void ClearGroup(LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                LayoutGroup childGroup = item as LayoutGroup;
                if (childGroup != null)
                {
                    ClearGroup(childGroup);
                }
            }
            group.Items.Clear();
        }

        #endregion

        #region Layout and painting

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_Root == null)
            {
                return;
            }
            int y = 4;
            ArrangeGroup(m_Root, 4, ref y, ClientSize.Width - 8, true);
        }

        private void ArrangeGroup(LayoutGroup group, int x, ref int y, int width, bool visible)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                bool itemVisible = visible && item.IsVisibleAtRuntime;
                LayoutGroup childGroup = item as LayoutGroup;
                // In this stub, a tabbed group is laid out like any other group, with all its
                // pages stacked one under another. DevExpress shows one page of a tabbed group at
                // a time, behind its tabs.
                if (childGroup != null)
                {
                    item.TextBounds = Rectangle.Empty;
                    if (itemVisible && childGroup.GroupBordersVisible && !string.IsNullOrEmpty(item.Text))
                    {
                        item.TextBounds = new Rectangle(x, y, width, Font.Height + 4);
                        y += Font.Height + 6;
                    }
                    Padding groupPadding = childGroup.Padding;
                    y += groupPadding.Top;
                    ArrangeGroup(childGroup, x + groupPadding.Left, ref y, width - groupPadding.Left - groupPadding.Right, itemVisible);
                    y += groupPadding.Bottom;
                    continue;
                }
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || controlItem.Control == null)
                {
                    continue;
                }
                controlItem.Control.Visible = itemVisible;
                if (!itemVisible)
                {
                    item.TextBounds = Rectangle.Empty;
                    continue;
                }
                Padding padding = item.Padding;
                int textWidth = string.IsNullOrEmpty(item.Text) ? 0 : TEXT_WIDTH;
                int left = x + padding.Left;
                item.TextBounds = new Rectangle(left, y + padding.Top, textWidth, controlItem.Control.Height);
                controlItem.Control.Bounds = new Rectangle(left + textWidth, y + padding.Top,
                    Math.Max(width - padding.Left - padding.Right - textWidth, 10), controlItem.Control.Height);
                y += controlItem.Control.Height + padding.Top + padding.Bottom;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Root != null)
            {
                PaintGroup(e.Graphics, m_Root);
            }
        }

        private void PaintGroup(Graphics graphics, LayoutGroup group)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                if (!item.TextBounds.IsEmpty)
                {
                    TextRenderer.DrawText(graphics, item.Text, Font, item.TextBounds, ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
                LayoutGroup childGroup = item as LayoutGroup;
                if (childGroup != null)
                {
                    PaintGroup(graphics, childGroup);
                }
            }
        }

        #endregion
    }
}
