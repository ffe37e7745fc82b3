// Stand-in for DevExpress WinForms v20.1 (DevExpress.Utils, DevExpress.Utils.Menu, DevExpress.Utils.Drawing,
// DevExpress.Utils.Text, DevExpress.Utils.Serializing.Helpers, DevExpress.Skins): appearances, formats and
// popup menus, written from the calls of JalroNix. No skins.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>The text options of an appearance.</summary>
    public class TextOptions
    {
        private readonly AppearanceObject m_Owner;
        private HorzAlignment m_HAlignment = HorzAlignment.Default;

        public TextOptions(AppearanceObject owner)
        {
            m_Owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return m_HAlignment; }
            set
            {
                m_HAlignment = value;
                m_Owner.OnChanged();
            }
        }

        /// <summary>The alignment of a text in a cell or an editor.</summary>
        public ContentAlignment ToContentAlignment()
        {
            switch (m_HAlignment)
            {
                case HorzAlignment.Center:
                    return ContentAlignment.MiddleCenter;
                case HorzAlignment.Far:
                    return ContentAlignment.MiddleRight;
            }
            return ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>Which settings of an appearance are used.</summary>
    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseBackColor { get; set; }
    }

    /// <summary>The look of an element: colours, font and text options.</summary>
    public class AppearanceObject
    {
        private static Font m_DefaultFont = Control.DefaultFont;
        private Color m_BackColor = Color.Empty;
        private Color m_ForeColor = Color.Empty;
        private Font m_Font;

        public AppearanceObject()
        {
            TextOptions = new TextOptions(this);
            Options = new AppearanceOptions();
        }

        public event EventHandler Changed;

        public static Font DefaultFont
        {
            get { return m_DefaultFont; }
            set { m_DefaultFont = value; }
        }

        public TextOptions TextOptions { get; private set; }

        public AppearanceOptions Options { get; private set; }

        /// <summary>
        /// Setting BackColor here leaves Options.UseBackColor unchanged, while in DevExpress
        /// assigning BackColor also sets UseBackColor to true.
        /// </summary>
        public Color BackColor
        {
            get { return m_BackColor; }
            set
            {
                m_BackColor = value;
                OnChanged();
            }
        }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set
            {
                m_ForeColor = value;
                OnChanged();
            }
        }

        public Font Font
        {
            get { return m_Font ?? DefaultFont; }
            set
            {
                m_Font = value;
                OnChanged();
            }
        }

        public int FontHeight
        {
            get { return Font.Height; }
        }

        internal void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>Copies the colours, font and alignment of another appearance.</summary>
        public void Assign(AppearanceObject source)
        {
            // Only the colours, font and horizontal alignment are copied here, while the
            // DevExpress Assign copies the whole appearance, the Options flags included.
            m_BackColor = source.m_BackColor;
            m_ForeColor = source.m_ForeColor;
            m_Font = source.m_Font;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
        }

        public void DrawBackground(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
        {
            using (Brush brush = new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            TextRenderer.DrawText(cache.Graphics, text, Font, bounds, ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
                (TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
        }
    }

    /// <summary>How a value is turned into display text.</summary>
    public class FormatInfo
    {
        public FormatInfo()
        {
            FormatType = FormatType.None;
            FormatString = string.Empty;
        }

        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public IFormatProvider Format { get; set; }

        /// <summary>True when the format says anything.</summary>
        public bool IsEmpty
        {
            get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); }
        }

        public string GetDisplayText(object value)
        {
            return FormatValue(value, FormatString, Format);
        }

        /// <summary>Formats a value with a format string, either "{0:...}" or a plain one such as "N2".</summary>
        public static string FormatValue(object value, string formatString, IFormatProvider provider)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(formatString))
            {
                return value is DateTime ? ((DateTime)value).ToString("d", provider) : Convert.ToString(value, provider);
            }
            if (formatString.Contains("{0"))
            {
                return string.Format(provider, formatString, value);
            }
            IFormattable formattable = value as IFormattable;
            if (formattable == null)
            {
                return Convert.ToString(value, provider);
            }
            return formattable.ToString(formatString, provider);
        }
    }

    /// <summary>A keyboard shortcut.</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>What a layout stores.</summary>
    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout
        {
            get { return new OptionsLayoutBase(); }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>The graphics an element is drawn on.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Dispose frees nothing in this stub, while the DevExpress GraphicsCache releases the
        /// pens, brushes and other drawing objects it has cached.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        public static Size GetStringSize(Graphics graphics, string text, Font font)
        {
            return TextRenderer.MeasureText(graphics, text ?? string.Empty, font);
        }
    }
}

namespace DevExpress.Utils.Serializing.Helpers
{
    /// <summary>A stored property of a layout.</summary>
    public class XtraPropertyInfo
    {
        public XtraPropertyInfo(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public enum MenuViewType
    {
        Menu,
        Toolbar,
        RibbonMiniToolbar
    }

    /// <summary>An item of a popup menu.</summary>
    public class DXMenuItem
    {
        private readonly EventHandler m_Click;

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            m_Click = click;
        }

        public string Caption { get; set; }

        public object Tag { get; set; }

        /// <summary>Raises the click of the item, as the menu does when the user picks it.</summary>
        public void OnClick()
        {
            if (m_Click != null)
            {
                m_Click(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A popup menu, shown as a context menu strip.</summary>
    public class DXPopupMenu
    {
        public DXPopupMenu()
        {
            Items = new System.Collections.Generic.List<DXMenuItem>();
        }

        public System.Collections.Generic.List<DXMenuItem> Items { get; private set; }

        /// <summary>
        /// MenuViewType is stored but ignored: ShowPopup always shows a plain context menu, while
        /// DevExpress can show the items as a toolbar or a ribbon mini toolbar.
        /// </summary>
        public MenuViewType MenuViewType { get; set; }

        /// <summary>Shows the items under a control; picking one raises its click.</summary>
        public ContextMenuStrip ShowPopup(Control control, Point location)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                DXMenuItem menuItem = item;
                ToolStripItem stripItem = menu.Items.Add(item.Caption);
                stripItem.Click += delegate { menuItem.OnClick(); };
            }
            menu.Closed += delegate { control.BeginInvoke(new MethodInvoker(menu.Dispose)); };
            menu.Show(control, location);
            return menu;
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Skins are not drawn by the stand-in; forms keep the look of Windows Forms.</summary>
    public static class SkinManager
    {
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where it turns on skinned title bars and
        /// borders for its own forms.
        /// </summary>
        public static void EnableFormSkins()
        {
        }

        /// <summary>
        /// Also empty here, while DevExpress uses it to turn on skinned MDI child forms.
        /// </summary>
        public static void EnableMdiFormSkins()
        {
        }
    }
}
