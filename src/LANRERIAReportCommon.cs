using System.Windows.Forms;
using DevExpress.XtraPrinting;
using LANRERIASoftUtility;

namespace JalroNix
{
    /// <summary>
    /// What the reports share: printing details and the export to files
    /// </summary>
    public class LANRERIAReportCommon
    {
        /// <summary>
        /// The details printed with a report
        /// </summary>
        public class LANRERIAReportPrintDetails
        {
        }

        /// <summary>
        /// Writes a report grid to a file of the given type
        /// </summary>
        /// <param name="fileType">Excel, PDF or CSV</param>
        /// <param name="reportPrintDetails">The details printed with the report</param>
        /// <param name="reportGrid">The grid to write</param>
        /// <param name="mdiFormForPreview">The main form of the program</param>
        /// <param name="fileFullPath">The file to write; when empty the user is asked for it</param>
        /// <returns>True when the file is written</returns>
        public bool ExportToFile(LANRERIAFileTypes fileType, LANRERIAReportPrintDetails reportPrintDetails, LANRERIAReportGridView reportGrid,
            LANRERIAForm mdiFormForPreview, string fileFullPath)
        {
            if (reportGrid == null || reportGrid.MainView == null)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(fileFullPath))
            {
                fileFullPath = FCAUIUtility.GetSaveFilenameFromUser(fileType);
            }
            if (string.IsNullOrWhiteSpace(fileFullPath))
            {
                return false;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                switch (fileType)
                {
                    case LANRERIAFileTypes.Excel:
                        reportGrid.ExportToXlsx(fileFullPath);
                        return true;
                    case LANRERIAFileTypes.PDF:
                        reportGrid.ExportToPdf(fileFullPath);
                        return true;
                    case LANRERIAFileTypes.CSV:
                        TextExportOptions csvOptions = new TextExportOptions();
                        csvOptions.Separator = ",";
                        csvOptions.TextExportMode = TextExportMode.Text;
                        reportGrid.ExportToText(fileFullPath, csvOptions);
                        return true;
                }
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
