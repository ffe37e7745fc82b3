using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace LANRERIASoftUtility
{
    /// <summary>
    /// Dialogs and placement of the user interface
    /// </summary>
    public static class FCAUIUtility
    {
        #region Methods

        /// <summary>
        /// Asks the user for the name of a file of the given type to save to
        /// </summary>
        /// <returns>The full file name, or an empty string when the user cancels</returns>
        public static string GetSaveFilenameFromUser(LANRERIAFileTypes fileType)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // A file type without a case here leaves Filter unset, so the dialog opens with no
                // file type filter.
                switch (fileType)
                {
                    case LANRERIAFileTypes.Excel:
                        dialog.Filter = "Excel workbook (*.xlsx)|*.xlsx";
                        break;
                    case LANRERIAFileTypes.PDF:
                        dialog.Filter = "PDF document (*.pdf)|*.pdf";
                        break;
                    case LANRERIAFileTypes.CSV:
                        dialog.Filter = "Comma separated values (*.csv)|*.csv";
                        break;
                    case LANRERIAFileTypes.Image:
                        dialog.Filter = "JPEG image (*.jpg)|*.jpg";
                        break;
                }
                // The user confirms replacing an existing file here, so callers can write to the
                // returned name without asking again.
                dialog.OverwritePrompt = true;
                // Any result other than OK, including closing the dialog, counts as a cancel;
                // callers must test for the empty string.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                return dialog.FileName;
            }
        }

        /// <summary>
        /// Places a detail control under a base control, or above it when there is no room below
        /// </summary>
        /// <param name="baseControl">The control the detail belongs to</param>
        /// <param name="detailControl">The detail control to place</param>
        /// <param name="parentControl">The control the detail must stay inside</param>
        /// <param name="isChildOfParent">True when the detail is a child of the parent and placed in its client
        /// coordinates; false when it is a form placed on the screen</param>
        /// <param name="minimumHeight">The least height the detail is shown with; the detail starts at the left edge of
        /// the base control whatever it is</param>
        /// <param name="keepInScreen">True to keep the detail inside the screen rather than inside the parent</param>
        public static void SetPositionForDetailControl(Control baseControl, Control detailControl, Control parentControl,
            bool isChildOfParent, int minimumHeight, bool keepInScreen)
        {
            // The parent may be null; without a base or a detail nothing is moved.
            if (baseControl == null || detailControl == null)
            {
                return;
            }
            Rectangle baseBounds;
            Rectangle area;
            if (isChildOfParent && parentControl != null)
            {
                // Each container between the base and the parent adds its location, so the base's
                // bounds end up in the parent's client coordinates. For example, a base at (10, 5)
                // inside a panel at (100, 40) gives (110, 45).
                Point offset = baseControl.Location;
                for (Control ctrl = baseControl.Parent; ctrl != null && ctrl != parentControl; ctrl = ctrl.Parent)
                {
                    offset.Offset(ctrl.Location);
                }
                baseBounds = new Rectangle(offset, baseControl.Size);
                area = parentControl.ClientRectangle;
            }
            else
            {
                // Here all bounds are in screen coordinates; the working area leaves out the
                // taskbar.
                baseBounds = baseControl.RectangleToScreen(baseControl.ClientRectangle);
                area = Screen.FromControl(baseControl).WorkingArea;
                if (!keepInScreen && parentControl != null)
                {
                    area = parentControl.RectangleToScreen(parentControl.ClientRectangle);
                }
            }
            int x = baseBounds.Left;
            // Shift left so the detail's right edge stays in the area, then clamp to the left
            // edge. A detail wider than the area therefore starts at the left and runs past the
            // right. For example, with an area of 0 to 800, a base left of 700 and a width of 300,
            // x becomes 500.
            if (x + detailControl.Width > area.Right)
            {
                x = area.Right - detailControl.Width;
            }
            if (x < area.Left)
            {
                x = area.Left;
            }
            // The height is raised before the vertical test so the test uses the height that is
            // shown; a taller detail is never shrunk.
            if (detailControl.Height < minimumHeight)
            {
                detailControl.Height = minimumHeight;
            }
            int y = baseBounds.Bottom;
            // The detail moves above only when it overflows below and fits fully above; otherwise
            // it stays below, even if it overflows.
            if (y + detailControl.Height > area.Bottom && baseBounds.Top - detailControl.Height >= area.Top)
            {
                y = baseBounds.Top - detailControl.Height;
            }
            // A form ignores its Location when shown unless StartPosition is Manual.
            if (detailControl is Form detailForm && !isChildOfParent)
            {
                detailForm.StartPosition = FormStartPosition.Manual;
            }
            detailControl.Location = new Point(x, y);
            if (isChildOfParent)
            {
                // Without this, earlier siblings could cover the detail in the z-order.
                detailControl.BringToFront();
            }
        }

        #endregion
    }

    /// <summary>
    /// Writes the parts of an XML document
    /// </summary>
    public static class FCAXMLUtility
    {
        /// <summary>
        /// Writes an attribute with its text
        /// </summary>
        public static void WriteAttribute(XmlWriter xmlWriter, string name, string value)
        {
            xmlWriter.WriteAttributeString(name, value);
        }

        /// <summary>
        /// Writes an element holding the text of a value
        /// </summary>
        public static void WriteElement(XmlWriter xmlWriter, string name, object value)
        {
            xmlWriter.WriteElementString(name, LANRERIAConvert.ToString(value));
        }
    }
}
