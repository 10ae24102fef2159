using TelbeRen.DormeDor.Base;
using System.Drawing;

namespace TelbeRen.DormeDor.Data
{
	/// <summary>
	/// Creates the viewers of graph tables.
	/// </summary>
	public interface IVFGraphTableViewerFactory
	{
		IVFGraphTableViewer CreateViewer(bool disableClosing = false);
		bool Show();
		bool Hide();
		bool Close();
	}


	/// <summary>
	/// A viewer holding the views of one or more graph tables.
	/// </summary>
	public interface IVFGraphTableViewer
	{
		IVFGraphTableView CreateView();
		bool Show();
		bool Hide();
		bool Close();
		bool Print(bool printGraphs, bool printTables);
		bool SaveTo(string fileName);
	}


	/// <summary>
	/// The view of one graph table: initialised with the table, then told of each change.
	/// </summary>
	public interface IVFGraphTableView
	{
		bool Init(VFTableData tableData, bool exportColumnData);
		bool AddEntry(long columnID, string entry);
		bool AddEntry(long columnID, string entry, VFColor color);
		bool AddEntry(long columnID, VFValue entry);
		bool SetEntry(long columnID, int rowNumber, string entry);
		bool SetEntry(long columnID, int rowNumber, VFValue entry);
		bool SetParameter(string parameterName, string parameterValue);
		Rectangle WindowPosition { get; set; }
	}
}
