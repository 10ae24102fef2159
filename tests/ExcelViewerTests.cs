/*
 * Tests run the Excel graph-table viewer plug-in against a live Excel automation instance. Each
 * test gets a factory from VFInstanceCreator, creates viewers from it, and closes the factory in a
 * finally block so that the Excel it started ends with the test. Tables from
 * TableDataTests.LevelsTable are attached to viewers, and later entries and parameter changes then
 * appear in the first worksheet, which is read back through Range.Value2.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Data;
using TelbeRen.DormeDor.ExcelGraphTableViewer;
using Xunit;
using _Excel = Microsoft.Office.Interop.Excel;

public class ExcelViewerTests
{
    static VFGraphTableViewer AttachedViewer(VFGraphTableViewerFactory factory, VFTableData table)
    {
        var viewer = (VFGraphTableViewer)factory.CreateViewer();
        IVFGraphTableView view;
        // The result of AttachViewer is asserted, so a table that refuses the viewer fails the
        // test here rather than at a later cell read.
        Assert.True(table.AttachViewer(viewer, true, out view));
        return viewer;
    }

    static object Cell(VFGraphTableViewer viewer, int row, int column)
    {
        // Excel counts sheets and cells from 1, so Cell(viewer, 1, 1) is the top-left cell of the
        // first worksheet.
        return ((_Excel.Range)((_Excel._Worksheet)viewer.Sheets[1]).Cells[row, column]).Value2;
    }

    [Fact]
    public void CreateInstanceStartsExcelAndEndsTheOneAnEarlierRunLeft()
    {
        // an earlier run: its first factory starts Excel and records its process, then the run ends
        VFGraphTableViewerFactory.m_mainExcelProcessID = -99;
        new VFGraphTableViewerFactory();
        // The static field now holds the Excel process the first factory started, and
        // CreateInstance below has to end it within 5 s.
        Process leftover = Process.GetProcessById(VFGraphTableViewerFactory.m_mainExcelProcessID);

        var factory = (VFGraphTableViewerFactory)new VFInstanceCreator().CreateInstance();
        try
        {
            Assert.True(leftover.WaitForExit(5000));
            var recorded = new VFInteger("Main Excel Process ID", 0);
            recorded.Load(new VFInstanceCreator().RegistryParentKey);
            // The setting read back from the creator's registry key holds -99, the value the field
            // had before the first factory was made.
            Assert.Equal(-99, recorded.Value);
            Assert.Equal(0, factory.ExcelApplication.Workbooks.Count);
        }
        finally
        {
            factory.Close();
        }
    }

    [Fact]
    public void AttachedTableShowsInSheetAndFollowsLaterEntries()
    {
        var factory = (VFGraphTableViewerFactory)new VFInstanceCreator().CreateInstance();
        try
        {
            VFTableData table = TableDataTests.LevelsTable();
            VFGraphTableViewer viewer = AttachedViewer(factory, table);
            table.AddEntry("Lane", "1", new VFColor("Red", Color.Red));
            table.AddEntry("Report", "lane1.html");
            table.AddEntry("Level", new VFValue(0.5, 1, false));
            table.SetParameter("Rate", "8 Gb/s");
            table.AddParameter("Width", "4");
            table.SetParameter("Width", "8");

            Assert.Equal("Levels", ((_Excel._Worksheet)viewer.Sheets[1]).Name);
            Assert.Equal("Receiver", Cell(viewer, 1, 1));
            Assert.Equal("8 Gb/s", Cell(viewer, 3, 2));
            Assert.Null(Cell(viewer, 4, 2));
            Assert.Equal("Level", Cell(viewer, 5, 3));
            // Row 6 holds the entry LevelsTable already had, printed below as lane 0 with level
            // 0.4, and row 7 holds the entry added above.
            Assert.Equal(0.4, Cell(viewer, 6, 3));
            Assert.Equal("1", Cell(viewer, 7, 1));
            // A report entry is written as a HYPERLINK formula on its file name.
            Assert.Equal("=HYPERLINK(\"lane1.html\")", Cell(viewer, 7, 2));
            Assert.Equal(0.5, Cell(viewer, 7, 3));
            // ColorTranslator.ToOle gives the integer form that Excel uses for Interior.Color.
            Assert.Equal(ColorTranslator.ToOle(Color.Red), ((_Excel.Range)((_Excel._Worksheet)viewer.Sheets[1]).Cells[7, 1]).Interior.Color);

            Assert.True(viewer.Show());
            Assert.True(factory.ExcelApplication.Visible);
            Assert.True(viewer.Hide());
            Assert.False(factory.ExcelApplication.Visible);
            TextWriter console = Console.Out;
            var printed = new StringWriter();
            // Print output is captured through Console.Out, and the finally restores the real
            // writer even when Print throws.
            Console.SetOut(printed);
            try
            {
                Assert.True(viewer.Print(false, true));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("0\t=HYPERLINK(\"lane0.html\")\t0.4", printed.ToString());
            Assert.True(viewer.Close());
            // Closing the viewer closes its workbook, which leaves none open in the factory's
            // Excel.
            Assert.Equal(0, factory.ExcelApplication.Workbooks.Count);
        }
        finally
        {
            factory.Close();
        }
    }

    [Fact]
    public void CreateViewWithoutTheTemplateGivesNoView()
    {
        var factory = (VFGraphTableViewerFactory)new VFInstanceCreator().CreateInstance();
        string template = Path.Combine(VFDirectories.ResultsExcel, "ExcelGraphTableViewerTemplate.xlt");
        // With the template moved away, CreateView returns null. The finally moves it back so
        // later tests still find it.
        File.Move(template, template + ".away");
        try
        {
            var viewer = (VFGraphTableViewer)factory.CreateViewer();
            Assert.Null(viewer.CreateView());
        }
        finally
        {
            File.Move(template + ".away", template);
            factory.Close();
        }
    }

    [Fact]
    public void SaveToWritesTheFormatOfTheExtensionAndFailsOnceTheWorkbookIsClosed()
    {
        var factory = (VFGraphTableViewerFactory)new VFInstanceCreator().CreateInstance();
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        try
        {
            VFGraphTableViewer viewer = AttachedViewer(factory, TableDataTests.LevelsTable());
            Assert.True(viewer.SaveTo(Path.Combine(folder, "a.xls")));
            Assert.True(viewer.SaveTo(Path.Combine(folder, "b.xlsx")));
            Assert.True(viewer.SaveTo(Path.Combine(folder, "c")));
            // The extension picks the format named on the file's first line: .xls gives
            // xlWorkbookNormal and .xlsx gives xlOpenXMLWorkbook, while a name without an
            // extension is saved with .xls added.
            Assert.Equal("xlWorkbookNormal", File.ReadAllLines(Path.Combine(folder, "a.xls"))[0]);
            Assert.Equal("xlOpenXMLWorkbook", File.ReadAllLines(Path.Combine(folder, "b.xlsx"))[0]);
            string[] saved = File.ReadAllLines(Path.Combine(folder, "c.xls"));
            Assert.Equal(new[] { "xlWorkbookNormal", "[Levels]", "Receiver\tSubtitle" }, new[] { saved[0], saved[1], saved[2] });

            viewer.Close();
            // Once the viewer is closed, SaveTo reports false and writes no file.
            Assert.False(viewer.SaveTo(Path.Combine(folder, "d.xls")));
            Assert.False(File.Exists(Path.Combine(folder, "d.xls")));
        }
        finally
        {
            factory.Close();
            Directory.Delete(folder, true);
        }
    }
}
