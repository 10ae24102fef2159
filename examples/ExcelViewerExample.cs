/*
 * Reads a CSV file into a VFTableData whose columns come from the header line, then loads the
 * viewer factory through PluginHost. It attaches a viewer to the table and adds the data rows as
 * entries. The viewer is shown, printed and saved to the given path, and both viewer and factory
 * are closed whatever the outcome.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Data;

namespace Examples
{
    /// <summary>
    /// 010 and 004: loads the Excel viewer plug-in as the host does, builds a table from a CSV file
    /// (first line the column heads; a column whose entries are all numbers holds numbers), attaches
    /// it to a viewer, adds the entries, shows and prints it, saves the workbook and closes Excel.
    /// </summary>
    static class ExcelViewerExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("excel <table.csv> <saved workbook>");
                return 2;
            }
            // Blank lines are dropped, and fields are split on every comma with no quoting.
            string[][] lines = File.ReadAllLines(args[0]).Where(l => l != "").Select(l => l.Split(',')).ToArray();
            var table = new VFTableData(Path.GetFileNameWithoutExtension(args[0]), false, true);
            table.Title = Path.GetFileName(args[0]);
            table.AddParameter("Rows", (lines.Length - 1).ToString());
            double number;
            for (int c = 0; c < lines[0].Length; c++)
            {
                var column = new VFColumnData(lines[0][c]);
                // All is true when there are no rows, so a header-only file makes every column
                // numeric; a row shorter than the header throws here.
                if (lines.Skip(1).All(l => double.TryParse(l[c], NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
                {
                    column.EntryType = ColumnEntryType.Number;
                }
                table.AddColumn(column);
            }

            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelbeRen.DormeDor.ExcelGraphTableViewer.dll");
            var factory = (IVFGraphTableViewerFactory)PluginHost.CreateInstance(plugin);
            IVFGraphTableViewer viewer = factory.CreateViewer();
            IVFGraphTableView view;
            // On a null viewer or a failed attach, only the factory is closed and the exit code is
            // 1.
            if (viewer == null || !table.AttachViewer(viewer, true, out view))
            {
                factory.Close();
                return 1;
            }
            foreach (string[] line in lines.Skip(1))
            {
                for (int c = 0; c < line.Length; c++)
                {
                    // Columns were added in header order, so index c finds the column for field c.
                    var column = (VFColumnData)table.ColumnList[c];
                    if (column.EntryType == ColumnEntryType.Number)
                    {
                        table.AddEntry(column.Name, new VFValue(double.Parse(line[c], CultureInfo.InvariantCulture), 0, false));
                    }
                    else
                    {
                        table.AddEntry(column.Name, line[c]);
                    }
                }
            }
            // The checks short-circuit: a failed Show skips Print and SaveTo, and a failed Print
            // skips SaveTo.
            bool ok = viewer.Show() && viewer.Print(false, true) && viewer.SaveTo(args[1]);
            viewer.Close();
            factory.Close();
            Console.WriteLine(ok ? "saved " + args[1] : "failed");
            return ok ? 0 : 1;
        }
    }
}
