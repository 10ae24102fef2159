// Stand-in of Excel's workbooks (Microsoft.Office.Interop.Excel). A workbook file is text: a line
// with the file format, then per sheet a line "[name]" followed by its rows, cells separated by tabs.
// SaveAs writes such a file; Open takes the sheets named in one (it must exist), without their cells.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal, xlOpenXMLWorkbook }

    public enum XlSaveAsAccessMode { xlNoChange }

    public class Workbooks
    {
        private readonly _Application m_application;
        internal readonly List<Workbook> m_list = new List<Workbook>();

        internal Workbooks(_Application application)
        {
            m_application = application;
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public Workbook Open(string fileName, object updateLinks, object readOnly, params object[] options)
        {
            var workbook = new Workbook(m_application, File.ReadAllLines(fileName));
            m_list.Add(workbook);
            return workbook;
        }

        public void Close()
        {
            foreach (Workbook workbook in m_list.ToArray())
            {
                workbook.Close(false, "", false);
            }
        }
    }

    public class _Workbook
    {
        internal _Workbook(_Application application, string[] lines)
        {
            Application = application;
            Sheets = new Sheets(this);
            Windows = new Windows();
            foreach (string line in lines)
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    Sheets.m_list.Add(new Worksheet(this, line.Substring(1, line.Length - 2)));
                }
            }
            ActiveSheet = Sheets.m_list[0];
            NewWindow();
        }

        public _Application Application { get; }
        public Sheets Sheets { get; }
        public Windows Windows { get; }
        public object ActiveSheet { get; internal set; }

        public Window NewWindow()
        {
            var window = new Window(this);
            Windows.m_list.Add(window);
            window.Activate();
            return window;
        }

        /// <summary>
        /// Closes the workbook; the stand-in never saves on closing.
        /// </summary>
        public void Close(object saveChanges, object fileName, object routeWorkbook)
        {
            Application.Workbooks.m_list.Remove((Workbook)this);
        }

        public void SaveAs(string fileName, XlFileFormat fileFormat, params object[] options)
        {
            var lines = new List<string> { fileFormat.ToString() };
            foreach (Worksheet sheet in Sheets.m_list)
            {
                lines.Add("[" + sheet.Name + "]");
                lines.AddRange(sheet.Rows());
            }
            File.WriteAllLines(fileName, lines);
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(_Application application, string[] lines)
            : base(application, lines)
        {
        }
    }
}
