/*
 * Wraps one Excel workbook opened from a template file and the list of graph/table views made in
 * it, reaching Excel only through the factory's application object. The factory must be set first:
 * the constructor stores it, then opens the template, turns off screen updating and sizes a
 * default view rectangle from the sheet's page setup. CreateView makes sure Excel and the workbook
 * exist and appends a view. Show sizes the Excel window, makes it visible and tiles the windows
 * once. Close and CleanupExcelAutomation close every view and release the workbook and sheets, and
 * SaveTo writes the workbook in a format chosen from the file extension.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

using TelbeRen.DormeDor.Data;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Logging;

// MICROSOFT EXCEL 12.0 OBJECT LIBRARY
using _Excel = Microsoft.Office.Interop.Excel;

namespace TelbeRen.DormeDor.ExcelGraphTableViewer
{
    /// <summary>
    /// Implements VFGraphTableViewer (see also IVFGraphTableViewer.cs)
    /// </summary>

    public class VFGraphTableViewer : VFObject, IVFGraphTableViewer
    {
        #region Members

        /// <summary>
        /// Views in creation order; each view is given the count at the moment it was made as its
        /// index. Emptied by Close and CleanupExcelAutomation after every view is closed.
        /// </summary>
        private System.Collections.ArrayList m_graphTableViews;
        /// <summary>
        /// Newest view from CreateView. Show refuses to run while it is null, and Close sets it to
        /// null.
        /// </summary>
        private VFGraphTableView m_view;
        /// <summary>
        /// Default size, kept only when the constructor fails before it computes the page-based
        /// size.
        /// </summary>
        private Rectangle m_windowPosition = new Rectangle(0, 0, 480, 300);
        /// <summary>
        /// Set after a successful TileWindows, so later Show calls only make Excel visible again;
        /// stays false after a failed tiling so the next Show retries.
        /// </summary>
        private bool m_bWindowsTiled;
        /// <summary>
        /// Visibility this viewer last gave Excel; Hide and Close turn Excel invisible only when
        /// this is true.
        /// </summary>
        private bool m_bVisible;
        private bool m_bFinalize;
        /// <summary>
        /// Looked up in VFDirectories.ResultsExcel by LoadTemplateWorkbook.
        /// </summary>
        private const string m_sTemplateWorkbookFilename = @"ExcelGraphTableViewerTemplate.xlt";
        private _Excel._Workbook m_oWorkbook;
        private VFGraphTableViewerFactory m_factory;
        private _Excel.Sheets m_oSheets;
        /// <summary>
        /// Close and SaveTo act only while this is true; CleanupExcelAutomation clears it.
        /// </summary>
        private bool m_bWorkbookAlive;
        /// <summary>
        /// In offline mode Show detaches automation from the visible Excel, and Close has the
        /// factory quit Excel altogether.
        /// </summary>
        private bool m_bOfflineMode;
        /// <summary>
        /// Read by the factory's CleanupExcelAutomation: when true, Excel is not kept or restarted.
        /// </summary>
        private bool m_bDontKeepExcelAutomationInterface;

        #endregion Members


        #region Constructor / Destructor

        /// <summary>
        /// Any exception here is logged and swallowed, so a viewer can exist with no workbook;
        /// CreateView then loads the template again.
        /// </summary>
        public VFGraphTableViewer(VFGraphTableViewerFactory parent) : base("Workbook")
        {
            this.Factory = parent;

            try
            {
                // The field is always null in a new instance, so the list is created here.
                if (m_graphTableViews == null)
                {
                    m_graphTableViews = new ArrayList();
                }

                Log.Internal("Add a workbook with one worksheet");
                // A failed load returns false instead of throwing; the ActiveSheet access below
                // then throws on the null workbook, the catch logs it, and the rectangle keeps its
                // 480 x 300 default.
                LoadTemplateWorkbook();
                m_bWindowsTiled = false;

                // The flag is static and shared by every factory; the factory's LoadViewer
                // switches screen updating back on when it finds this false.
                VFGraphTableViewerFactory.m_bScreenUpdating = false;
                this.Factory.ExcelApplication.ScreenUpdating = VFGraphTableViewerFactory.m_bScreenUpdating;

                _Excel._Worksheet sheet = (_Excel._Worksheet)this.Workbook.ActiveSheet;

                // 21.6 cm is about 612.3 points; subtracting both margins and another 2.54 cm
                // gives the width. With 72-point margins: 612.3 - (72 + 72 + 72) = 396 width and
                // (int)(396 / 1.4142) = 280 height, a width-to-height ratio of the square root of
                // two.
                double pageWidth = 21.6;
                pageWidth = sheet.Application.CentimetersToPoints(pageWidth);
                double marginWidth = sheet.PageSetup.LeftMargin + sheet.PageSetup.RightMargin + sheet.Application.CentimetersToPoints(2.54);
                int chartAreaWidth = (int)(pageWidth - marginWidth);
                m_windowPosition = new Rectangle(0, 0, chartAreaWidth, (int)(chartAreaWidth / Math.Sqrt(2.0)));
            }
            catch (System.Exception ex)
            {
                string msg = string.Format("Error: {0}, Line: {1}", ex.Message, ex.Source);
                Log.Warning(msg);
                Log.Internal(ex);
            }
        }

        ~VFGraphTableViewer()
        { }
        #endregion Constructor


        #region Properties

        public _Excel._Workbook Workbook
        {
            get { return m_oWorkbook; }
            set { m_oWorkbook = value; }
        }


        public VFGraphTableViewerFactory Factory
        {
            get { return m_factory; }
            set { m_factory = value; }
        }

        public _Excel.Sheets Sheets
        {
            get { return m_oSheets; }
            set { m_oSheets = value; }
        }

        public Rectangle WindowPosition
        {
            get { return m_windowPosition; }
            set { m_windowPosition = value; }
        }

        public bool WorkbookAlive
        {
            get { return m_bWorkbookAlive; }
            set { m_bWorkbookAlive = value; }
        }

        public bool OfflineMode
        {
            get { return m_bOfflineMode; }
            set { m_bOfflineMode = value; }
        }

        public bool DontKeepExcelAutomationInterface
        {
            get { return m_bDontKeepExcelAutomationInterface; }
            set { m_bDontKeepExcelAutomationInterface = value; }
        }

        public int CountViews
        {
            get { return m_graphTableViews.Count; }
        }

        #endregion Properties


        #region Public methods


        /// <summary>
        /// Load template excel workbook from file
        /// </summary> 
        public bool LoadTemplateWorkbook()
        {
            // The thread culture is switched to English before the call into Excel, as it is
            // before the other Excel calls in this document.
            string fileName = System.IO.Path.Combine(VFDirectories.ResultsExcel, m_sTemplateWorkbookFilename);

            try
            {
                VFCulture.SetCultureEnglishOnCurrentThread();
                // Arguments: no link updates, not read-only, no notify, not added to the
                // recent-files list, Local true. Editable is left at its default, which for a
                // template opens a new workbook based on it. On an exception the workbook field
                // keeps its previous value.
                m_oWorkbook = this.Factory.Workbooks.Open(fileName, false, false,
                    Type.Missing, Type.Missing, Type.Missing, false, Type.Missing, Type.Missing,
                    Type.Missing, false, Type.Missing, false, true, Type.Missing);

                // Sheets are fetched again from the newly opened workbook so the cache never
                // points at an earlier one.
                m_oSheets = null;
                m_oSheets = m_oWorkbook.Sheets;
            }
            catch (System.Exception ex)
            {
                string msg = string.Format("Error: {0}, Line: {1}", ex.Message, ex.Source);
                VFLogger.Instance.Critical(msg);
                Log.Internal(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clean up excel process
        /// </summary> 
        public bool CleanupOnError(string errorMessage)
        {
            // Null and empty messages are not logged; the result is always false so callers can
            // return it directly as a failure.
            if (errorMessage != null && errorMessage.Length > 0)
            {
                Log.Warning(errorMessage);
            }

            CleanupExcelAutomation();

            return false;
        }

        /// <summary>
        /// Also called from the factory's CleanupExcelAutomation. It marks the workbook dead first,
        /// so Close and SaveTo do nothing after it, then closes and forgets every view before
        /// releasing the COM objects.
        /// </summary>
        public void CleanupExcelAutomation()
        {
            WorkbookAlive = false;

            if (m_graphTableViews.Count > 0)
            {
                foreach (VFGraphTableView view in m_graphTableViews)
                {
                    view.Close();
                }

                m_graphTableViews.Clear();
            }

            // Releasing the sheets before the workbook drops the child reference first; both
            // fields are set to null afterwards so a second call does nothing. Only COM objects
            // are released: under Mono, Excel's objects are not COM objects.
            if (m_oSheets != null && Marshal.IsComObject(m_oSheets))
            {
                Marshal.ReleaseComObject(m_oSheets);
            }

            if (m_oWorkbook != null && Marshal.IsComObject(m_oWorkbook))
            {
                Marshal.ReleaseComObject(m_oWorkbook);
            }

          	m_oSheets = null;
          	m_oWorkbook = null;
        }


        #endregion Public methods


        #region Interface IVFGraphTableViewer implementation

        /// <summary>
        /// Is excel running
        /// </summary>
        private bool CheckFactoryAvailable(bool excelToo)
        {
            // With excelToo false only the factory is required; CreateView passes false because it
            // starts Excel itself right afterwards.
            if (this.Factory == null)
            {
                Log.Warning("The VFGraphTableViewerFactory is missing");
                return false;
            }

            if (excelToo && this.Factory.ExcelApplication == null)
            {
                Log.Warning("Excel is missing");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create a new view in this viewer
        /// </summary> 
        public IVFGraphTableView CreateView()
        {
            // The factory must exist, but Excel may still be missing here.
            if (!CheckFactoryAvailable(false))
            {
                return null;
            }

            // trys to get a working Excel instance
            if (this.Factory.SetExcel() == null)
            {
                // SetExcel returns null when Excel could not be created or reached.
                return null;
            }

            // The template is reloaded when the constructor failed or a previous cleanup released
            // the workbook; if it still cannot be loaded there is no view.
            if (m_oWorkbook == null && !LoadTemplateWorkbook())
            {
                return null;
            }

            // Refetches the sheets when the cache is missing but the workbook is present.
            if (m_oSheets == null)
            {
                m_oSheets = m_oWorkbook.Sheets;
            }

            // The index is the count before adding: the first view gets 0, the second 1.
            m_view = new VFGraphTableView(m_graphTableViews.Count, this);

            m_graphTableViews.Add(m_view);

            return m_view;
        }

        /// <summary>
        /// Show viewer window
        /// </summary> 
        public bool Show()
        {
            Log.Internal("Show");

            if (!CheckFactoryAvailable(true))
            {
                return false;
            }

            // With no view the viewer gives up Excel completely: DontKeepExcelAutomationInterface
            // makes the factory's keepExcel false, and removeExcel true quits Excel, kills its
            // process and does not restart it.
            if (m_view == null)
            {
                this.DontKeepExcelAutomationInterface = true;
                this.Factory.CleanupExcelAutomation(true);

                Log.Warning("No view for this viewer initialized");

                return false;
            }

            if (!m_bWindowsTiled)
            {
                Rectangle rect = this.Factory.WindowPosition;

                // One view gets half the Excel window width (1018 / 2 = 509); any other count gets
                // the full 1018.
                if (this.m_graphTableViews.Count == 1)
                {
                    rect.Width = this.Factory.ExcelWindowWidth / 2;
                }
                else
                {
                    rect.Width = this.Factory.ExcelWindowWidth;
                }

                // The factory setter moves Excel only when it is already visible; on a first Show
                // with Excel still hidden it just stores the rectangle.
                this.Factory.WindowPosition = rect;

                if (m_bVisible == false)
                {
                    // The chained assignment shows Excel and records the new state in one step.
                    m_bVisible = this.Factory.ExcelApplication.Visible = true;
                }

                // On failure the tiled flag stays false, so the next Show sizes and tiles again.
                if (TileWindows())
                {
                    m_bWindowsTiled = true;
                }
                else
                {
                    Log.Warning("TileWindows failed");
                }
            }
            else
            {
                m_bVisible = this.Factory.ExcelApplication.Visible = true;
            }

            // Offline: alerts are turned off, then a cleanup without removal finds keepExcel false
            // (the viewer is offline), so views, workbook, workbooks and application are released
            // while the Excel process stays open for the user.
            if (OfflineMode)
            {
                this.Factory.ExcelApplication.DisplayAlerts = false;
                this.Factory.CleanupExcelAutomation(false);
            }

            return true;
        }

        /// <summary>
        /// Hide viewer window
        /// </summary> 
        public bool Hide()
        {
            Log.Info("Hide");

            if (!CheckFactoryAvailable(true))
            {
                return false;
            }

            // Excel is hidden only if this viewer made it visible.
            if (m_bVisible)
            {
                m_bVisible = this.Factory.ExcelApplication.Visible = false;
            }

            return true;
        }

        /// <summary>
        /// Close viewer window
        /// </summary> 
        public bool Close()
        {
            // The view is dropped before the factory check, so even a failing Close leaves Show
            // refusing until CreateView runs again.
            if (this.m_view != null)
            {
                this.m_view = null;
            }

            if (!CheckFactoryAvailable(true))
            {
                return false;
            }

            try
            {
                // With no live workbook nothing is closed and the result is still true.
                if (WorkbookAlive)
                {
                    Trace.WriteLine(string.Format("Closing viewer {0}", this.Factory.ExcelApplication.Caption));

                    if (m_bVisible)
                    {
                        m_bVisible = this.Factory.ExcelApplication.Visible = false;
                    }

                    if (m_oWorkbook != null)
                    {
                        // SaveChanges false discards unsaved changes; the views are closed only
                        // after the workbook.
                        m_oWorkbook.Close(false, "", false);

                        if (m_graphTableViews.Count > 0)
                        {
                            for (int i = 0; i < m_graphTableViews.Count; i++)
                            {
                                ((VFGraphTableView)m_graphTableViews[i]).Close();
                            }

                            m_graphTableViews.Clear();
                        }

                        // Offline, the factory quits Excel and kills its process; otherwise only
                        // this viewer's workbook and sheets are released and Excel keeps running.
                        if (OfflineMode)
                        {
                            Factory.CleanupExcelAutomation(true);
                        }
                        else
                        {
                            CleanupExcelAutomation();
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                string msg = string.Format("Error: {0}, Line: {1}", ex.Message, ex.Source);
                if (!m_bFinalize)
                {
                    Log.Warning(msg);
                    Log.Internal(ex);
                }

                // On any error the factory closes all workbooks and tears Excel down, and the
                // result is false.
                Factory.Close();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Prints the views in order and stops at the first one that fails, so later views are not
        /// printed; an empty list gives true.
        /// </summary>
        public bool Print(bool printGraphs, bool printTables)
        {
            bool ok = true;

            for (int i = 0; i < m_graphTableViews.Count; i++)
            {
                ok = ((VFGraphTableView)m_graphTableViews[i]).Print(printGraphs, printTables);
                if (!ok)
                {
                    break;
                }
            }

            if (!ok)
            {
                Log.Warning("Failed to print all sheets");
            }

            return ok;
        }
		
        /// <summary>
        /// Save Excel as a file
        /// </summary>
        public override bool SaveTo(string fileName)
        {
            // Culture is set before the alive check, so it is switched even when saving is
            // refused.
            VFCulture.SetCultureEnglishOnCurrentThread();

            if (!WorkbookAlive)
            {
                Log.Warning( "Failed to save because excel died");
                return false;
            }

            try
            {
                // Alerts are off during SaveAs so an overwrite prompt does not block automation;
                // they are turned back on afterwards, also when SaveAs fails.
                this.Factory.ExcelApplication.DisplayAlerts = false;

                // Excel's default save format is used for any extension other than none, .xls or
                // .xlsx.
                _Excel.XlFileFormat fileFormat = this.Factory.ExcelApplication.DefaultSaveFormat;

                FileInfo fileInfo = new FileInfo(fileName);

                // Extensions are compared case-sensitively. "report" becomes "report.xls" in
                // xlWorkbookNormal, "a.xlsx" gets xlOpenXMLWorkbook, and "a.XLS" or "a.csv" use
                // the default save format.
                if (fileInfo.Extension == "")
                {
                    fileName += ".xls";
                    fileFormat = _Excel.XlFileFormat.xlWorkbookNormal;
                }
                else if (fileInfo.Extension == ".xls")
                {
                    fileFormat = _Excel.XlFileFormat.xlWorkbookNormal;
                }
                else if (fileInfo.Extension == ".xlsx")
                {
                    fileFormat = _Excel.XlFileFormat.xlOpenXMLWorkbook;
                }

                // Arguments: no password, no read-only recommendation, no backup, access mode
                // unchanged, not added to recent files, Local true.
                m_oWorkbook.SaveAs(fileName, fileFormat, Missing.Value,
                    Missing.Value, false, false, _Excel.XlSaveAsAccessMode.xlNoChange,
                Missing.Value, false, Missing.Value, Missing.Value, true);

                this.Factory.ExcelApplication.DisplayAlerts = true;
            }
            catch (System.Exception ex)
            {
                string msg = string.Format("Excel Error, please check Excel activation status and if you have agreed to the Excel EULA! Error: {0} Line: {1}", ex.Message, ex.Source);
                Log.Warning(msg);
                Log.Internal(ex);
                try { this.Factory.ExcelApplication.DisplayAlerts = true; } catch { } // Excel may be gone
                return false;
            }

            return true;
        }

        #endregion Interface IVFGraphTableViewer implementation


        #region My methods
 
        /// <summary>
        /// Lays out the workbook windows, then aligns each view's zoom and scroll position to the
        /// first view in the list and activates that first view. Any exception is logged and gives
        /// false.
        /// </summary>
        private bool TileWindows()
        {
            if (this.Factory.ExcelApplication == null)
            {
                return false;
            }

            try
            {
                VFGraphTableView existingView = null;
                VFGraphTableView view = null;

                int viewCount = this.m_oSheets.Count;

                Log.Internal("TileWindows");
 
                if (m_bVisible == false)
                {
                    m_bVisible = this.Factory.ExcelApplication.Visible = true;
                }

                // More than one sheet: windows are tiled, not limited to the active workbook, with
                // no scroll syncing. A single sheet gets its window maximized instead.
                if (m_oWorkbook.Sheets.Count > 1)
                {
                    // flip windows side by side
                    m_oWorkbook.Windows.Arrange(_Excel.XlArrangeStyle.xlArrangeStyleTiled, false, false, false);
                }
                else
                {
                    this.Factory.ExcelApplication.ActiveWindow.WindowState = _Excel.XlWindowState.xlMaximized;
                }

                for (int i = 0; i < m_graphTableViews.Count; i++)
                {
                    view = (VFGraphTableView)m_graphTableViews[i];

                    // The first view becomes the reference for every view, itself included.
                    if (existingView == null)
                    {
                        existingView = view;
                    }

                    if (view != null)
                    {
                      	view.SetZoomAndScrollPosition(existingView);
                    }
                    else
                    {
                        Log.Warning("SetZoomAndScrollPosition failed for \"" + view.Name + "\"");
                        return false;
                    }
                }

                lock (m_view)
                {
                    ((VFGraphTableView)m_graphTableViews[0]).SwitchExcelActive(true);
                }
            }
            catch (System.Exception e)
            {
                Log.Warning("Error: " + e.Message + ", Line: " + e.Source);
                Log.Internal(e);
                return false;
            }

            return true;
        }


        #endregion My methods
    }
}
