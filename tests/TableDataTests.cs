/*
 * Checks VFTableData in memory and after two round trips. LevelsTable builds a one-row table with
 * a text column, a link column, a numeric column with unit 1 and one parameter. The first test
 * adds rows, parameters, a graph, bunches and an image to it. The second saves it to a file, reads
 * it back through a BinaryReader, converts it to a DataTable and back, and checks that both copies
 * keep name, title, entries, unit, parameter, graph and colour.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Data;
using Xunit;

public class TableDataTests
{
    /// <summary>
    /// Internal so that both tests here and other test classes in the assembly can build the same
    /// one-row table.
    /// </summary>
    internal static VFTableData LevelsTable()
    {
        var table = new VFTableData("Levels", true, true);
        table.Title = "Receiver";
        table.AddColumn(new VFColumnData("Lane"));
        table.AddColumn(new VFColumnData("Report") { EntryType = ColumnEntryType.Link });
        table.AddColumn(new VFColumnData("Level") { EntryType = ColumnEntryType.Number, Unit = 1 });
        table.AddParameter("Rate", "5 Gb/s");
        table.AddEntry("Lane", "0");
        table.AddEntry("Report", "lane0.html");
        table.AddEntry("Level", new VFValue(0.4, 1, false));
        return table;
    }

    [Fact]
    public void TableTakesEntriesParametersGraphsBunchesAndImages()
    {
        VFTableData table = LevelsTable();
        long levelID = ((VFColumnData)table.ColumnHashTable["Level"]).ColumnID;
        // AddEntry fills the next row of a column, and a colour given with the entry is appended
        // to ColourList.
        Assert.True(table.AddEntry("Lane", "1", new VFColor("Red", Color.Red)));
        Assert.Equal(Color.Red, ((VFColor)table.ColourList[table.ColourList.Count - 1]).Color);
        // A column ID addresses the same column as its name.
        Assert.True(table.AddEntry(levelID, new VFValue(0.5, 0, false)));
        // A value with unit 2 is refused by the unit-1 column, and a number is refused by the text
        // column Lane.
        Assert.False(table.AddEntry("Level", new VFValue(0.6, 2, false)));
        Assert.False(table.AddEntry("Lane", new VFValue(1, 0, false)));
        Assert.True(table.SetEntry(levelID, 1, new VFValue(0.45, 1, false)));
        // Only rows 0 and 1 exist, so setting row 2 returns false.
        Assert.False(table.SetEntry("Lane", 2, "2"));
        VFValue level;
        string lane;
        Assert.True(table.GetEntry("Level", 1, out level));
        Assert.Equal(0.45, level.Value);
        Assert.Equal(1, level.Unit);
        Assert.True(table.GetEntry("Lane", 1, out lane));
        Assert.Equal("1", lane);

        Assert.True(table.SetParameter("Rate", "8 Gb/s"));
        Assert.Equal("8 Gb/s", table.ParameterHashTable["Rate"]);
        Assert.False(table.SetParameter("Width", "4"));
        table.ActiveGraphIndex = 0; // set before any graph is added
        Assert.True(table.AddGraph(new VFGraphData("Eye")));
        // The added graph points back to its table.
        Assert.Same(table, table.Graph.TableData);
        Assert.True(table.AddColumnsBunch(new VFColumnsBunchData("Levels")));
        Assert.True(table.AddParameterBunch(new VFParameterBunchData("Setup")));

        string image = Path.GetTempFileName();
        using (var bitmap = new Bitmap(4, 3))
        {
            bitmap.Save(image, ImageFormat.Png);
        }
        table.AddImageFromFile(image);
        // ImageHeight is the 3-pixel height of the saved bitmap.
        Assert.Equal(3, table.ImageHeight);
        Assert.Single(table.ImageBuffers);
        File.Delete(image);

        table.NameForExport = "U-Mag 1.5 (A)";
        // Spaces, the hyphen and both parentheses become underscores and the dot is dropped.
        Assert.Equal("U_Mag_15__A_", table.NameForExportWithoutSpecialChars);
    }

    [Fact]
    public void StoredTableComesBackThroughBinaryReaderAndDataTable()
    {
        VFTableData table = LevelsTable();
        table.AddGraph(new VFGraphData("Eye"));
        table.AddEntry("Lane", "1", new VFColor("Red", Color.Red));
        string file = Path.GetTempFileName();
        Assert.True(table.SaveTo(file));
        var fromFile = new VFTableData("Empty", true, true);
        long loadedID;
        using (var reader = new BinaryReader(File.OpenRead(file)))
        {
            Assert.True(fromFile.FromBinaryReader(reader, out loadedID));
        }
        File.Delete(file);
        // FromBinaryReader reports the stored table's ID.
        Assert.Equal(table.ID, loadedID);

        DataTable rows = table.ToDataTable();
        var fromRows = new VFTableData("Empty", true, true);
        int index = 0;
        Assert.True(fromRows.FromDataTable(rows, ref index));
        // FromDataTable moves index past the rows it used, here all of them.
        Assert.Equal(rows.Rows.Count, index);

        foreach (VFTableData loaded in new[] { fromFile, fromRows })
        {
            Assert.Equal("Levels", loaded.Name);
            Assert.Equal("Receiver", loaded.Title);
            VFValue level;
            string report;
            Assert.True(loaded.GetEntry("Level", 0, out level));
            Assert.Equal(1, level.Unit);
            // The Report column is looked up by the source table's column ID, so column IDs
            // survive both round trips.
            long reportID = ((VFColumnData)table.ColumnHashTable["Report"]).ColumnID;
            Assert.True(loaded.GetEntry(reportID, 0, out report));
            Assert.Equal("lane0.html", report);
            Assert.Equal("5 Gb/s", loaded.ParameterHashTable["Rate"]);
            Assert.True(loaded.GraphHashTable.ContainsKey("Eye"));
            Assert.Equal(Color.Red.ToArgb(), ((VFColor)loaded.ColourHashTable["Red"]).Color.ToArgb());
        }
    }
}
