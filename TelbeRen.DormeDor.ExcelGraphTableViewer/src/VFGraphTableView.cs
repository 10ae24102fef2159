using System;
using System.Collections;
using System.Drawing;

using TelbeRen.DormeDor.Data;
using TelbeRen.DormeDor.Base;

using _Excel = Microsoft.Office.Interop.Excel;

namespace TelbeRen.DormeDor.ExcelGraphTableViewer
{
    /// <summary>
    /// The view of one table in the viewer's workbook, with its own worksheet and window: the title
    /// and subtitle in the first row, one row per parameter (name, value) from the third row on,
    /// then after a blank row the column heads with the entries below them.
    /// </summary>
    public class VFGraphTableView : VFObject, IVFGraphTableView
    {
        #region Members

        private int m_nIndex;
        private VFGraphTableViewer m_viewer;
        private VFTableData m_tableData;
        private _Excel._Worksheet m_oSheet;
        private _Excel.Window m_oWindow;
        private Rectangle m_windowPosition;
        private const int m_nFirstParameterRow = 3;
        private int m_nHeadRow;
        /// <summary>
        /// Sheet column (counted from 1) of each table column, by column ID.
        /// </summary>
        private Hashtable m_sheetColumns = new Hashtable();

        #endregion Members


        #region Constructor

        public VFGraphTableView(int index, VFGraphTableViewer viewer) : base("View " + index)
        {
            m_nIndex = index;
            m_viewer = viewer;
        }

        #endregion Constructor


        #region Interface IVFGraphTableView implementation

        /// <summary>
        /// Position of the view's window in pixels; Excel places windows in points.
        /// </summary>
        public Rectangle WindowPosition
        {
            get { return m_windowPosition; }
            set
            {
                m_windowPosition = value;

                if (m_oWindow != null)
                {
                    m_oWindow.Left = value.Left * 0.75;
                    m_oWindow.Top = value.Top * 0.75;
                    m_oWindow.Width = value.Width * 0.75;
                    m_oWindow.Height = value.Height * 0.75;
                }
            }
        }

        /// <summary>
        /// Writes the table into the view's sheet: the first view takes the template's sheet and
        /// window, later views add a sheet and a window of their own.
        /// </summary>
        public bool Init(VFTableData tableData, bool exportColumnData)
        {
            try
            {
                m_tableData = tableData;

                if (m_nIndex == 0)
                {
                    m_oSheet = (_Excel._Worksheet)m_viewer.Sheets[1];
                    m_oWindow = m_viewer.Workbook.Windows[1];
                }
                else
                {
                    m_oSheet = (_Excel._Worksheet)m_viewer.Sheets.Add(Type.Missing, m_viewer.Sheets[m_viewer.Sheets.Count], Type.Missing, Type.Missing);
                    m_oWindow = m_viewer.Workbook.NewWindow();
                }

                Name = m_oSheet.Name = tableData.NameForExportWithoutSpecialChars;
                WindowPosition = tableData.WindowPosition;

                SetCell(1, 1, tableData.Title);
                SetCell(1, 2, tableData.SubTitle);

                for (int i = 0; i < tableData.ParameterNameList.Count; i++)
                {
                    string parameterName = (string)tableData.ParameterNameList[i];
                    SetCell(m_nFirstParameterRow + i, 1, parameterName);
                    SetCell(m_nFirstParameterRow + i, 2, tableData.ParameterHashTable[parameterName]);
                }

                m_nHeadRow = m_nFirstParameterRow + tableData.ParameterNameList.Count + 1;
                for (int i = 0; i < tableData.ColumnList.Count; i++)
                {
                    VFColumnData column = (VFColumnData)tableData.ColumnList[i];
                    m_sheetColumns[column.ColumnID] = i + 1;
                    SetCell(m_nHeadRow, i + 1, column.Name);

                    if (exportColumnData)
                    {
                        for (int row = 0; row < column.EntryList.Count; row++)
                        {
                            SetEntryCell(column.ColumnID, row, column.EntryList[row]);
                        }
                    }
                }

                m_viewer.WorkbookAlive = true;
            }
            catch (System.Exception ex)
            {
                Log.Warning(string.Format("Error: {0}, Line: {1}", ex.Message, ex.Source));
                Log.Internal(ex);
                return false;
            }

            return true;
        }

        public bool AddEntry(long columnID, string entry)
        {
            return SetEntryCell(columnID, LastRow(columnID), entry);
        }

        public bool AddEntry(long columnID, string entry, VFColor color)
        {
            int row = LastRow(columnID);
            if (!SetEntryCell(columnID, row, entry))
            {
                return false;
            }

            if (!color.Color.IsEmpty)
            {
                EntryCell(columnID, row).Interior.Color = ColorTranslator.ToOle(color.Color);
            }

            return true;
        }

        public bool AddEntry(long columnID, VFValue entry)
        {
            return SetEntryCell(columnID, LastRow(columnID), entry.Value);
        }

        public bool SetEntry(long columnID, int rowNumber, string entry)
        {
            return SetEntryCell(columnID, rowNumber, entry);
        }

        public bool SetEntry(long columnID, int rowNumber, VFValue entry)
        {
            return SetEntryCell(columnID, rowNumber, entry.Value);
        }

        public bool SetParameter(string parameterName, string parameterValue)
        {
            // A parameter added after Init has no row in the sheet: its row would be the blank
            // row or the column heads.
            int index = m_tableData.ParameterNameList.IndexOf(parameterName);
            if (m_oSheet == null || m_nFirstParameterRow + index >= m_nHeadRow - 1)
            {
                return false;
            }

            SetCell(m_nFirstParameterRow + index, 2, parameterValue);
            return true;
        }

        #endregion Interface IVFGraphTableView implementation


        #region Viewer methods

        /// <summary>
        /// Prints the view's sheet when tables are to be printed; the view holds no charts.
        /// </summary>
        public bool Print(bool printGraphs, bool printTables)
        {
            if (m_oSheet == null)
            {
                return false;
            }

            if (printTables)
            {
                m_oSheet.PrintOut();
            }

            return true;
        }

        /// <summary>
        /// Gives the view's window the zoom and scroll position of the reference view's window.
        /// </summary>
        public void SetZoomAndScrollPosition(VFGraphTableView reference)
        {
            m_oWindow.Zoom = reference.m_oWindow.Zoom;
            m_oWindow.ScrollRow = reference.m_oWindow.ScrollRow;
            m_oWindow.ScrollColumn = reference.m_oWindow.ScrollColumn;
        }

        /// <summary>
        /// Makes the view's window and sheet the active ones in Excel.
        /// </summary>
        public void SwitchExcelActive(bool active)
        {
            if (active)
            {
                m_oWindow.Activate();
                m_oSheet.Activate();
            }
        }

        /// <summary>
        /// Lets go of the sheet and window; later changes of the table are not shown.
        /// </summary>
        public bool Close()
        {
            m_oSheet = null;
            m_oWindow = null;
            return true;
        }

        #endregion Viewer methods


        #region My methods

        /// <summary>
        /// Row number of the entry the table has just added to the column.
        /// </summary>
        private int LastRow(long columnID)
        {
            return ((VFColumnData)m_tableData.GetObject(columnID)).EntryList.Count - 1;
        }

        private _Excel.Range EntryCell(long columnID, int rowNumber)
        {
            return (_Excel.Range)m_oSheet.Cells[m_nHeadRow + 1 + rowNumber, (int)m_sheetColumns[columnID]];
        }

        /// <summary>
        /// Writes an entry below the column's head; a link becomes a hyperlink.
        /// </summary>
        private bool SetEntryCell(long columnID, int rowNumber, object entry)
        {
            if (m_oSheet == null || !m_sheetColumns.ContainsKey(columnID))
            {
                return false;
            }

            if (((VFColumnData)m_tableData.GetObject(columnID)).EntryType == ColumnEntryType.Link)
            {
                entry = "=HYPERLINK(\"" + entry + "\")";
            }

            EntryCell(columnID, rowNumber).Value2 = entry;
            return true;
        }

        private void SetCell(int row, int column, object value)
        {
            ((_Excel.Range)m_oSheet.Cells[row, column]).Value2 = value;
        }

        #endregion My methods
    }
}
