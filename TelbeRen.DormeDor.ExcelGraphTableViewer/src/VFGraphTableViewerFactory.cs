/*
 * Owns the Excel application object and its Workbooks collection for the viewers, starting Excel
 * on demand and remembering the process it started through a registry-stored ID. SetExcel is the
 * entry point: it creates Excel or checks that an existing instance still answers, then configures
 * it hidden and minimized and reads its list and decimal separators into static fields.
 * CreateViewer builds a VFGraphTableViewer that calls back into ExcelApplication, Workbooks,
 * WindowPosition and CleanupExcelAutomation. CleanupExcelAutomation uses the current viewer's
 * flags to decide whether Excel is kept, released or quit and killed, and may start it again
 * through SetExcel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Data;
using TelbeRen.DormeDor.Logging;
using _Excel = Microsoft.Office.Interop.Excel;

namespace TelbeRen.DormeDor.ExcelGraphTableViewer
{
    /// <summary>
    /// Implements VFGraphTableViewerFactory (see also IVFGraphTableViewerFactory.cs)
    /// </summary>
    public class VFGraphTableViewerFactory : VFComponentClass, IVFGraphTableViewerFactory
    {
        #region Members

        // "EXCEL.EXE"
        private const string m_sApplicationString = "EXCEL";
        /// <summary>
        /// Excel's list separator, refreshed every time SetExcel configures an Excel instance.
        /// </summary>
        public static string m_sRangeSeparator = "";
        /// <summary>
        /// Excel's decimal separator, refreshed with the list separator and read through
        /// DecimalSeparator.
        /// </summary>
        private static string m_sDecimalSeparator = "";
        public static string m_sStringSeparator = "|";

        /// <summary>
        /// Shared by all instances; the viewer constructor sets it false, and LoadViewer sets it
        /// back to true.
        /// </summary>
        public static bool m_bScreenUpdating = true;
        /// <summary>
        /// LoadViewer switches Excel to automatic calculation only when this is false.
        /// </summary>
        public static bool m_bCalculating = true;
        /// <summary>
        /// -99 means no Excel has been started by this process yet. While it holds, SetExcel first
        /// kills an Excel registered by an earlier run; StartExcelGetID replaces it with the new
        /// process ID.
        /// </summary>
        public static int m_mainExcelProcessID = -99;

        /// <summary>
        /// Process found for the Excel started with killPreviousExcel true; CleanupExcelAutomation
        /// kills it when removing Excel. -1 in the ID means none is known.
        /// </summary>
        private Process m_process;
        private int m_processID = -1;
        /// <summary>
        /// Most recent viewer; its flags decide in CleanupExcelAutomation whether Excel is kept.
        /// </summary>
        private VFGraphTableViewer m_graphTableViewer;
        /// <summary>
        /// Set by the finalizer, and temporarily by Close, so CleanupExcelAutomation does not start
        /// Excel again.
        /// </summary>
        private bool m_bFinalize;
        /// <summary>
        /// Width the viewer's Show uses to size the Excel window, halved for a single view.
        /// </summary>
        private int m_nExcelWindowWidth = 1018;
        private Rectangle m_windowPosition;

        #endregion Members


        #region My methods

        private _Excel.Application m_oExcel;
        private _Excel.Workbooks m_oWorkbooks;

        #endregion My methods


        #region ALL PROPERTIES

        public static string DecimalSeparator
        {
            get { return m_sDecimalSeparator; }
        }

        #endregion ALL PROPERTIES


        #region Constructor / Destructor

        /// <summary>
        /// Reads the full-screen setting from the registry, picks the window rectangle from it and
        /// starts Excel right away.
        /// </summary>
        public VFGraphTableViewerFactory()
            : base("Excel Graph Table Viewer")
        {
            VFCulture.SetCultureEnglishOnCurrentThread();

            VFBoolean fullSize = new VFBoolean("Use full screen size for excel viewer", false);
            fullSize.Load(RegistryParentKey);
            if (fullSize.Value)
            {
                // Full size uses the first screen's working-area width and height, with the left
                // edge at 200.
                m_windowPosition = new Rectangle(
                    200,
                    1,
                    Screen.AllScreens[0].WorkingArea.Width,
                    Screen.AllScreens[0].WorkingArea.Height);
            }
            else
            {
                m_windowPosition = new Rectangle(1, 1, 1024, 769);
            }

            SetExcel();
        }

        /// <summary>
        /// Only sets the flag; nothing is closed here.
        /// </summary>
        ~VFGraphTableViewerFactory()
        {
            this.m_bFinalize = true;
        }

        #endregion Constructor


        #region Properties common for all Factories

        public int ExcelWindowWidth
        {
            get { return m_nExcelWindowWidth; }
        }

        public Rectangle WindowPosition
        {
            get { return m_windowPosition; }
            set
            {
                // The rectangle is always stored, but Excel is moved only while visible. Width and
                // height are multiplied by 0.75 and position is not: a width of 509 becomes
                // 381.75. Exceptions, including a null application, are logged as critical and not
                // rethrown.
                m_windowPosition = value;

                try
                {
                    if (m_oExcel.Visible)
                    {
                        m_oExcel.Left = m_windowPosition.Left;
                        m_oExcel.Top = m_windowPosition.Top;
                        m_oExcel.Width = m_windowPosition.Width * 0.75;
                        m_oExcel.Height = m_windowPosition.Height * 0.75;
                    }
                }
                catch (System.Exception e)
                {
                    Log.Critical(e);
                }
            }
        }

        public _Excel.Application ExcelApplication
        {
            get { return m_oExcel; }
        }

        public _Excel.Workbooks Workbooks
        {
            get { return m_oWorkbooks; }
            set { m_oWorkbooks = value; }
        }
        #endregion Properties common for all Factories


        #region IVFViewerFactory implementation

        /// <summary>
        /// Initialize Excel and add a new Workbook
        /// </summary> 
        public IVFGraphTableViewer CreateViewer(bool disableClosing = false)
        {
            // This takes ages the first time... >1 second
            if (SetExcel() == null)
            {
                // Without Excel no viewer is created.
                VFLogger.Instance.Critical("No valid instance of Excel found or created");
                return null;
            }

            // The previous viewer reference is dropped without closing it; its workbook stays open
            // in Excel.
            if (m_graphTableViewer != null)
            {
                m_graphTableViewer = null;
            }

            // The new viewer opens the template workbook in its constructor.
            m_graphTableViewer = new VFGraphTableViewer(this);

            return m_graphTableViewer;
        }

        /// <summary>
        /// Show and Hide do nothing here and always return true.
        /// </summary>
        public virtual bool Show()
        {
            return true;
        }

        public virtual bool Hide()
        {
            return true;
        }

        /// <summary>
        /// Clean up excel process
        /// </summary> 
        public bool Close()
        {
            // Without Excel nothing happens; the result is always true.
            if (m_oExcel != null)
            {
                // The current flag is kept so it can be restored after cleanup.
                bool finalize = m_bFinalize;
                try
                {
                    // All workbooks are closed only while the current viewer's workbook is alive;
                    // errors are logged, or only traced when finalizing.
                    if ((m_graphTableViewer != null) && m_graphTableViewer.WorkbookAlive)
                    {
                        try
                        {
                            this.Workbooks.Close();
                        }
                        catch (System.Exception e)
                        {
                            string msg = string.Format("Error: {0}, Line: {1}", e.Message, e.Source);
                            if (!m_bFinalize)
                            {
                                Log.Warning(msg);
                                Log.Internal(e);
                            }
                            else
                            {
                                Trace.WriteLine(msg);
                            }
                        }
                    }

                    // Marked as finalizing during cleanup so CleanupExcelAutomation does not start
                    // a fresh Excel afterwards; the mark is put back once Close is done.
                    m_bFinalize = true;

                    // removeExcel true quits Excel and kills its process; the finalize flag
                    // prevents the automatic restart.
                    CleanupExcelAutomation(true);
                }
                catch (System.Exception)
                {
                    // happens if the Excel process has been closed because we are closing...
                    // the exception is: System.Runtime.InteropServices.InvalidComObjectException
                }

                m_bFinalize = finalize;
            }

            return true;
        }

        /// <summary>
        /// Clean up excel process
        /// </summary> 
        public bool CleanupExcelAutomation(bool removeExcel)
        {
            // Without a viewer keepExcel stays false and Excel is released.
            bool keepExcel = false;

            if (m_graphTableViewer != null)
            {
                // Excel is kept only when the viewer neither refuses it nor is offline: DontKeep
                // false and Offline false keep it, and any true flag releases it.
                keepExcel = !m_graphTableViewer.DontKeepExcelAutomationInterface;
                if (keepExcel)
                {
                    keepExcel = !m_graphTableViewer.OfflineMode;
                }

                // The viewer releases its workbook and sheets before the application is touched.
                m_graphTableViewer.CleanupExcelAutomation();
            }

            if (m_oExcel != null)
            {
                if (removeExcel)
                {
                    try
                    {
                        // close the Excel instance
                        m_oExcel.Quit();
                        // The viewer reference is dropped only when Quit succeeds.
                        m_graphTableViewer = null;
                    }
                    catch { } // happens every now and then...
                }
            }
            
            // The workbooks are kept along with a kept Excel, whose restart below finds it alive
            // and does not fetch them again.
            if (m_oWorkbooks != null && (!keepExcel || removeExcel))
            {
                // Only COM objects are released: under Mono, Excel's objects are not COM objects.
                if (Marshal.IsComObject(m_oWorkbooks))
                    Marshal.ReleaseComObject(m_oWorkbooks);
                m_oWorkbooks = null;
            }

            // A kept Excel is released only when it is also being removed.
            if (!keepExcel || removeExcel)
            {
                if (m_oExcel != null)
                {
                    if (Marshal.IsComObject(m_oExcel))
                        Marshal.ReleaseComObject(m_oExcel);
                    m_oExcel = null;
                }

                GC.Collect(); // force final cleanup!
            }

            if (removeExcel)
            {
                // kill the excel process we are using - at this point it might be deadlocked
                try
                {
                    if (m_process != null)
                    {
                        // Kill is skipped for an exited process; the wait is up to 5000 ms, and
                        // any error from an exited process is ignored.
                        if (!m_process.HasExited)
                        {
                            m_process.Kill();
                        }

                        m_process.WaitForExit(5000);
                        m_process = null;
                    }
                }
                catch { } // will happen if the process has exited etc

                m_processID = -1;
            }

            // Restarts or rechecks Excel only when it is kept and not finalizing. After a removal
            // with keepExcel true the application is null, so SetExcel starts a fresh Excel.
            if (keepExcel && !m_bFinalize)
            {
                // start the excel automation process again
                SetExcel();
            }

            return true;
        }

        #endregion IVFViewerFactory implementation


        #region My methods

        /// <summary>
        /// Needs a started Excel. Opens the file through the application's own Workbooks with the
        /// same arguments as the template load, then restores screen updating and automatic
        /// calculation if they were turned off, and shows Excel.
        /// </summary>
        public bool LoadViewer(string fileName)
        {
		    if (m_oExcel.Workbooks.Open(fileName, false, false,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, false, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, false,
                System.Reflection.Missing.Value, false, true, System.Reflection.Missing.Value) != null)
            {
                if (!m_bScreenUpdating)
                {
                    m_bScreenUpdating = m_oExcel.ScreenUpdating = true;
                }

                if (!m_bCalculating)
                {
                    m_bCalculating = true;
                    m_oExcel.Calculation = _Excel.XlCalculation.xlCalculationAutomatic;
                }

                m_oExcel.Visible = true;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Start/Init Excel automation
        /// </summary> 
        private bool StartExcelGetID(bool killPreviousExcel)
        {
            // The registry value defaults to the ID currently held.
            VFInteger mainexProcess = new VFInteger("Main Excel Process ID", m_processID);
            mainexProcess.Load(RegistryParentKey);
            List<int> otherExcelRunning = new List<int>();
            // Before starting, the Excel process registered by an earlier run is killed, and the
            // ID of every Excel process running now is noted, the killed one included, since it
            // may still be listed while it exits.
            if (killPreviousExcel)
            {
                Process[] processes = Process.GetProcessesByName(m_sApplicationString);
                m_processID = mainexProcess.Value;
                foreach (Process p in processes)
                {
                    if (m_processID == p.Id)
                    {
                        p.Kill();
                        m_process = null;
                        m_processID = -1;
                        // It may still be listed below while it exits.
                        otherExcelRunning.Add(p.Id);
                    }
                    else
                    {
                        otherExcelRunning.Add(p.Id);
                    }
                }
            }

            // load Excel sheet interface
            try
            {
                // A new Excel instance is created for automation.
                m_oExcel = new _Excel.ApplicationClass();
                
            }
            catch (System.Exception e)
            {
                VFLogger.Instance.Critical("Failed to initialize Excel. Is Excel (>=2000) installed ?");
                string msg = string.Format("Error: {0}, Line: {1}", e.Message, e.Source);
                VFLogger.Instance.Critical(msg);
                VFLogger.Instance.Internal(e);
                return false;
            }
            
            // get the Excel process id and kill it on exit
            if (killPreviousExcel)
            {
                // The new process is the first Excel process missing from the earlier snapshot:
                // before {100, 200}, after {100, 200, 300} gives 300. Its ID goes to the registry,
                // the settings file and the static field. Without killPreviousExcel the process
                // and ID are left unchanged.
                Process[] processes = Process.GetProcessesByName(m_sApplicationString);
                foreach (Process p in processes)
                {
                    if (!otherExcelRunning.Contains(p.Id))
                    {
                        m_processID = p.Id;
                        m_process = p;
                        mainexProcess.Value = m_processID;
                        mainexProcess.SaveProperty = true;
                        mainexProcess.Save(RegistryParentKey);
                        VFXml2Serializer.Instance.SaveSettingsFile();
                        m_mainExcelProcessID = m_processID;
                        break;
                    }
                }
            }


            // The result is not checked by SetExcel, which instead finds a null application when
            // it tries to use it.
            return true;
        }


        /// <summary>
        /// Init Excel
        /// </summary> 
        public Microsoft.Office.Interop.Excel.Application SetExcel()
        {
            bool start = false;

            try
            {
                if (m_oExcel == null)
                {
                    // Only the first start in this process kills an Excel left by an earlier run.
                    if (m_mainExcelProcessID == -99)
                        StartExcelGetID(true);
                    else
                        StartExcelGetID(false);

                    start = true;
                }
                else
                {
                    // Excel might be present even though nobody knows it because a previous process died
                    // it has been closed, but is still accessible via the Application.Activate()
                    try
                    {
                        // Reading Visible probes whether the instance still answers; if it throws,
                        // the catch tears Excel down and starts again.
                        bool vis = m_oExcel.Visible;
                        // A false result means the Workbooks probe failed and Close has already
                        // removed Excel, so a new one is started below.
                        if (!CheckBadExcelAndClose())
                        {
                            start = true;
                        }
                    }
                    catch
                    {
                        if (m_oExcel != null)
                        {
                            // The cleanup may itself restart Excel through SetExcel when the
                            // viewer keeps it; the application is then non-null below and only the
                            // configuration runs again.
                            CleanupExcelAutomation(true);
                        }

                        start = true;

                        VFLogger.Instance.Info("Excel restarted");
                    }
                }

                if (start)
                {
                    // A failed start is tried once more here; if that fails too, reading the
                    // separators throws, is logged, and null is returned.
                    if (m_oExcel == null)
                    {
                        StartExcelGetID(false);
                    }

                    VFCulture.SetCultureEnglishOnCurrentThread();

                    m_sRangeSeparator = m_oExcel.get_International(_Excel.XlApplicationInternational.xlListSeparator).ToString();
                    m_sDecimalSeparator = m_oExcel.get_International(_Excel.XlApplicationInternational.xlDecimalSeparator).ToString();

                    // The Workbooks collection is cached for the viewer's template loading.
                    Workbooks = m_oExcel.Workbooks;

                    // New workbooks get one sheet, and Excel stays off the taskbar, minimized and
                    // hidden until a viewer shows it.
                    m_oExcel.SheetsInNewWorkbook = 1;
                    m_oExcel.ShowWindowsInTaskbar = false;
                    m_oExcel.WindowState = _Excel.XlWindowState.xlMinimized;
                    m_oExcel.Visible = false;
                }
            }
            catch (System.Exception e)
            {
                string msg = string.Format("Error: {0}, Line: {1}", e.Message, e.Source);
                VFLogger.Instance.Critical(msg);
                VFLogger.Instance.Internal(e);
            }

            // Non-null means an Excel instance exists, even if configuring it threw and was only
            // logged.
            return m_oExcel;
        }

        /// <summary>
        /// Clean up excel process etc.
        /// </summary> 
        private bool CheckBadExcelAndClose()
        {
            // False when there is no Excel, or when Workbooks cannot be read; in that case Close
            // first quits Excel and kills its process.
            bool OK = true;

            if (m_oExcel == null)
            {
                return false;
            }

            try
            {
                int c = m_oExcel.Workbooks.Count;
            }
            catch
            {
                OK = false;
            }

            if (!OK)
                Close();

            return OK;
        }

        #endregion My methods
    }
}
