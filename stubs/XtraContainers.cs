// Stand-in for DevExpress WinForms v20.1 containers: DevExpress.XtraTab (tab control whose pages can be
// hidden and brought back in place), DevExpress.XtraWizard, DevExpress.XtraBars.Docking2010,
// DevExpress.XtraScheduler.DateNavigator and DevExpress.XtraGauges.Win.GaugeControl. Written from the calls
// of JalroNix; each derives from the nearest Windows Forms control and is drawn plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>A tab page; a page with PageVisible false keeps its place in the collection but shows no tab.</summary>
    public class XtraTabPage : TabPage
    {
        private bool m_PageVisible = true;

        public bool PageVisible
        {
            get { return m_PageVisible; }
            set
            {
                if (m_PageVisible == value)
                {
                    return;
                }
                m_PageVisible = value;
                if (TabControl != null)
                {
                    TabControl.UpdateVisiblePages();
                }
            }
        }

        internal XtraTabControl TabControl { get; set; }
    }

    /// <summary>All the pages of a tab control, hidden ones included, in their order.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        private readonly List<XtraTabPage> m_Pages = new List<XtraTabPage>();
        private readonly XtraTabControl m_TabControl;

        public XtraTabPageCollection(XtraTabControl tabControl)
        {
            m_TabControl = tabControl;
        }

        public int Count
        {
            get { return m_Pages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return m_Pages[index]; }
        }

        /// <summary>Adds a new page made by CreatePage.</summary>
        public XtraTabPage Add()
        {
            XtraTabPage page = CreatePage();
            Add(page);
            return page;
        }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = CreatePage();
            page.Text = text;
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            page.TabControl = m_TabControl;
            m_Pages.Add(page);
            m_TabControl.UpdateVisiblePages();
        }

        public bool Contains(XtraTabPage page)
        {
            return m_Pages.Contains(page);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Pages.GetEnumerator();
        }

        protected virtual XtraTabPage CreatePage()
        {
            return new XtraTabPage();
        }
    }

    public class XtraTabControl : TabControl
    {
        private readonly XtraTabPageCollection m_TabPages;

        public XtraTabControl()
        {
            m_TabPages = CreateTabCollection();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new XtraTabPageCollection TabPages
        {
            get { return m_TabPages; }
        }

        public int FirstVisiblePageIndex { get; set; }

        public DefaultBoolean ShowHeaderFocus { get; set; }

        protected virtual XtraTabPageCollection CreateTabCollection()
        {
            return new XtraTabPageCollection(this);
        }

        /// <summary>Shows a tab for each visible page, in the order of the collection.</summary>
        internal void UpdateVisiblePages()
        {
            if (m_TabPages == null)
            {
                return;
            }
            TabPage selected = SelectedTab;
            SuspendLayout();
            int tabIndex = 0;
            foreach (XtraTabPage page in m_TabPages)
            {
                int current = base.TabPages.IndexOf(page);
                if (!page.PageVisible)
                {
                    if (current >= 0)
                    {
                        base.TabPages.Remove(page);
                    }
                    continue;
                }
                if (current != tabIndex)
                {
                    if (current >= 0)
                    {
                        base.TabPages.Remove(page);
                    }
                    base.TabPages.Insert(tabIndex, page);
                }
                tabIndex++;
            }
            ResumeLayout();
            if (selected != null && base.TabPages.Contains(selected))
            {
                SelectedTab = selected;
            }
        }
    }
}

namespace DevExpress.XtraWizard
{
    /// <summary>The wizard's frame, shown as a plain control.</summary>
    public class WizardControl : ContainerControl, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Manages the documents of a form; a component without a look of its own.</summary>
    [DesignerCategory("Code")]
    public class DocumentManager : Component
    {
        public DocumentManager()
        {
        }

        public DocumentManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    [DesignerCategory("Code")]
    public class WidgetView : Component
    {
    }

    /// <summary>A group of documents stacked in a widget view.</summary>
    [DesignerCategory("Code")]
    public class StackGroup : Component
    {
        public StackGroup()
        {
        }

        public StackGroup(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }
    }
}

namespace DevExpress.XtraScheduler
{
    public class DateNavigator : MonthCalendar
    {
    }
}

namespace DevExpress.XtraGauges.Win
{
    /// <summary>The gauges' frame, shown as a plain bordered control.</summary>
    public class GaugeControl : Control, ISupportInitialize
    {
        public GaugeControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
