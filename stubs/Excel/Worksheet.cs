// Stand-in of Excel's sheets, cells and page setup (Microsoft.Office.Interop.Excel): cell values
// and colours in memory; PrintOut writes the sheet's rows to the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly _Workbook m_workbook;
        internal readonly List<Worksheet> m_list = new List<Worksheet>();

        internal Sheets(_Workbook workbook)
        {
            m_workbook = workbook;
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>
        /// The sheet at a position counted from 1.
        /// </summary>
        public object this[object index]
        {
            get { return m_list[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>
        /// Adds a sheet after the sheet "after" and activates it.
        /// </summary>
        public object Add(object before, object after, params object[] options)
        {
            var sheet = new Worksheet(m_workbook, "Sheet" + (m_list.Count + 1));
            m_list.Insert(m_list.IndexOf((Worksheet)after) + 1, sheet);
            sheet.Activate();
            return sheet;
        }
    }

    public class _Worksheet
    {
        private readonly _Workbook m_workbook;
        internal readonly Dictionary<(int, int), object> m_values = new Dictionary<(int, int), object>();
        internal readonly Dictionary<(int, int), object> m_colours = new Dictionary<(int, int), object>();

        internal _Worksheet(_Workbook workbook, string name)
        {
            m_workbook = workbook;
            Name = name;
        }

        public string Name { get; set; }

        public PageSetup PageSetup { get; } = new PageSetup();

        public _Application Application
        {
            get { return m_workbook.Application; }
        }

        /// <summary>
        /// All cells of the sheet, from A1 on.
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1); }
        }

        public void Activate()
        {
            m_workbook.ActiveSheet = this;
        }

        public void PrintOut()
        {
            Console.WriteLine("[" + Name + "]");
            foreach (string row in Rows())
            {
                Console.WriteLine(row);
            }
        }

        /// <summary>
        /// The rows from 1 to the last one used, cells separated by tabs.
        /// </summary>
        internal IEnumerable<string> Rows()
        {
            int rows = m_values.Keys.Select(k => k.Item1).DefaultIfEmpty().Max();
            int columns = m_values.Keys.Select(k => k.Item2).DefaultIfEmpty().Max();
            for (int row = 1; row <= rows; row++)
            {
                yield return string.Join("\t", Enumerable.Range(1, columns).Select(column =>
                {
                    object value;
                    m_values.TryGetValue((row, column), out value);
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                })).TrimEnd('\t');
            }
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(_Workbook workbook, string name)
            : base(workbook, name)
        {
        }
    }

    /// <summary>
    /// A cell, or the cells from it on (Cells[row, column] counts from it).
    /// </summary>
    public class Range
    {
        private readonly _Worksheet m_sheet;
        private readonly int m_row;
        private readonly int m_column;

        internal Range(_Worksheet sheet, int row, int column)
        {
            m_sheet = sheet;
            m_row = row;
            m_column = column;
        }

        public object this[object row, object column]
        {
            get { return new Range(m_sheet, m_row + Convert.ToInt32(row) - 1, m_column + Convert.ToInt32(column) - 1); }
        }

        public object Value2
        {
            get
            {
                object value;
                m_sheet.m_values.TryGetValue((m_row, m_column), out value);
                return value;
            }
            set { m_sheet.m_values[(m_row, m_column)] = value; }
        }

        public Interior Interior
        {
            get { return new Interior(m_sheet, (m_row, m_column)); }
        }
    }

    /// <summary>
    /// The fill of a cell.
    /// </summary>
    public class Interior
    {
        private readonly _Worksheet m_sheet;
        private readonly (int, int) m_cell;

        internal Interior(_Worksheet sheet, (int, int) cell)
        {
            m_sheet = sheet;
            m_cell = cell;
        }

        /// <summary>
        /// The colour as an OLE colour number.
        /// </summary>
        public object Color
        {
            get
            {
                object colour;
                m_sheet.m_colours.TryGetValue(m_cell, out colour);
                return colour;
            }
            set { m_sheet.m_colours[m_cell] = value; }
        }
    }

    public class PageSetup
    {
        public double LeftMargin { get; set; } = 54;
        public double RightMargin { get; set; } = 54;
    }
}
