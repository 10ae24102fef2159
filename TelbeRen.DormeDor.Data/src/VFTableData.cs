using TelbeRen.DormeDor.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TelbeRen.DormeDor.Data
{
	/// <summary>
	/// Class for storage of a complete graph table into a result set data base.
	/// Already supports transfer of binary data.
	/// </summary>
	public class VFTableData : VFPropertyOwner
	{
		#region Basic Table Parameters
		/// <summary>
		/// Constructor taking name and flags for graph/table creation and display.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="useGraph"></param>
		/// <param name="showTable"></param>
		public VFTableData(string name, bool useGraph, bool showTable)
			: base(name)
		{
			m_UseGraph.Value = useGraph;
			ShowTable = showTable;

			// subscribe sub-object types
			if (m_FirstTableData) {
				m_FirstTableData = false;
				SubscribeTypes();
			}

			// add sub-objects
			m_ColumnList.CreateItem = new VFObjectList.CreateItemDelegate(CreateColumn);
			m_ColumnsBunchList.CreateItem = new VFObjectList.CreateItemDelegate(CreateColumnsBunch);
			m_ParameterBunchList.CreateItem = new VFObjectList.CreateItemDelegate(CreateParameterBunch);
			m_GraphList.CreateItem = new VFObjectList.CreateItemDelegate(CreateGraph);
			// The order in which the sub-objects are added may decide their order when stored, so
			// changing it could affect loading data saved earlier.
			Add(m_ColumnList);
			Add(m_ParameterName);
			Add(m_ParameterValue);
			Add(m_ColumnsBunchList);
			Add(m_GraphList);
			Add(m_ParameterBunchList);
			Add(m_ControlMask);
			Add(m_ColourList);

			Properties.Add(m_Caption);
			Properties.Add(m_Title);
			Properties.Add(m_SubTitle);
			Properties.Add(m_WindowPosition);
			Properties.Add(m_UseGraph);
			Properties.Add(m_ShowTable);
		}


		/// <summary>
		/// Name for export without special chars.
		/// </summary>
		public string NameForExportWithoutSpecialChars {
			get { return NameWithoutSpecialChars(NameForExport); }
		}


		/// <summary>
		/// Name of the graph table without special chars. Removes '-', '.', '+' and ' ' from the name.
		/// </summary>
		/// <param name="tableName">Table name for which to remove special chars.</param>
		/// <returns>String with replaced special chars.</returns>
		private static string NameWithoutSpecialChars(string tableName)
		{
			// This sequence of replacements maps characters that cannot be used in export names;
			// for example "U-Mag 1.5" becomes "U_Mag_15". Different names can end up the same
			// after mapping.
			tableName = tableName.Replace('-', '_');
			tableName = tableName.Replace(".", "");
			tableName = tableName.Replace('+', 'p');
			tableName = tableName.Replace(' ', '_');
			tableName = tableName.Replace('<', 'L');
			tableName = tableName.Replace('=', 'E');
			tableName = tableName.Replace('>', 'G');
			tableName = tableName.Replace('(', '_');
			tableName = tableName.Replace(')', '_');
			tableName = tableName.Replace('/', '_');
			tableName = tableName.Replace('@', '_');
			tableName = tableName.Replace('\'', 'a');
			tableName = tableName.Replace(':', 'p');
			return tableName;
		}


		/// <summary>
		/// Name used for export directories and table entries.
		/// </summary>
		public string NameForExport {
			get {
				// A null or empty export name falls back to Name.
				if (!string.IsNullOrEmpty(m_NameForExport)) {
					return m_NameForExport;
				} else {
					return Name;
				}
			}
			set { m_NameForExport = value; }
		}
		string m_NameForExport;


		/// <summary>
		/// Indicates whether or not this GraphTable is a summary of a group of GraphTables.
		/// </summary>
		public bool IsSummary { get; set; }


		/// <summary>
		/// Index of the first graph to show.
		/// </summary>
		public int ActiveGraphIndex {
			get { return m_ActiveGraphIndex; }
			set {
				// The index is clamped to the range of graphs at the time it is set. With no
				// graphs, any value of 0 or more becomes 0. The stored index is not adjusted when
				// GraphList changes later.
				if (value < 0) {
					m_ActiveGraphIndex = 0;
				} else if (value >= GraphList.Count) {
					m_ActiveGraphIndex = Math.Max(GraphList.Count - 1, 0);
				} else {
					m_ActiveGraphIndex = value;
				}
			}
		}


		int m_ActiveGraphIndex;


		/// <summary>
		/// Bit mask for which additional UI elements to show (like Excel export).
		/// </summary>
		public int ControlMask {
			get { return m_ControlMask.Value; }
			set { m_ControlMask.Value = value; }
		}
		VFInteger m_ControlMask = new VFInteger("Control Mask", 0);
		#endregion

		#region Specific Types
		void SubscribeTypes()
		{
			// These numeric type IDs are tied to stored data. Changing them could stop saved
			// tables from loading.
			SubscribeType(1000, typeof(VFColumnData).ToString());
			SubscribeType(1001, typeof(VFColumnsBunchData).ToString());
			SubscribeType(1002, typeof(VFGraphData).ToString());
			SubscribeType(1003, typeof(VFAxisData).ToString());
			SubscribeType(1004, typeof(VFPlotData).ToString());
			SubscribeType(1005, typeof(VFParameterBunchData).ToString());
		}
		static bool m_FirstTableData = true;
		#endregion

		#region Table Parameters
		/// <summary>
		/// Show graph UI elements?
		/// </summary>
		public bool UseGraph {
			get { return m_UseGraph.Value; }
		}
		VFBoolean m_UseGraph = new VFBoolean("Use Graph", false);


		/// <summary>
		/// Show table UI elements?
		/// </summary>
		public bool ShowTable {
			get { return m_ShowTable.Value; }
			set { m_ShowTable.Value = value; }
		}
		VFBoolean m_ShowTable = new VFBoolean("Show Table", true);


		/// <summary>
		/// The table title (as in "VTU:Power").
		/// </summary>
		public string Title {
			get { return m_Title.Value; }
			set {
				// Only logged. The title still changes, but the view is not updated with it.
				if (View != null) {
					Log.Critical("Set title is not allowed after a view has been attached");
				}
				m_Title.Value = value;
			}
		}
		VFString m_Title = new VFString("Title", "Title");


		/// <summary>
		/// The table subtitle (as in "U-MagFlux90").
		/// </summary>
		public string SubTitle {
			get { return m_SubTitle.Value; }
			set {
				if (View != null) {
					Log.Critical("Set subtitle is not allowed after a view has been attached");
				}
				m_SubTitle.Value = value;
			}
		}
		VFString m_SubTitle = new VFString("Subtitle", "Subtitle");


		/// <summary>
		/// Caption to display in views showing the table (as in "UUT Power Parameters").
		/// </summary>
		public string Caption {
			get { return m_Caption.Value; }
			set {
				if (View != null) {
					Log.Critical("Set caption is not allowed after a view has been attached");
				}
				m_Caption.Value = value;
			}
		}
		VFString m_Caption = new VFString("Caption", "Caption");


		/// <summary>
		/// The table ID.
		/// </summary>
		public int TableID {
			get { return m_TableId; }
			set { m_TableId = value; }
		}
		int m_TableId = -1;
		#endregion

		#region Columns and Graphs
		/// <summary>
		/// List of columns in this table.
		/// </summary>
		public VFObjectList ColumnList {
			get { return m_ColumnList; }
		}
		readonly VFObjectList m_ColumnList = new VFObjectList("Column List");


		/// <summary>
		/// List of graph objects in this table.
		/// </summary>
		public VFObjectList GraphList {
			get { return m_GraphList; }
		}
		readonly VFObjectList m_GraphList = new VFObjectList("Graph List");


		/// <summary>
		/// Hash table for access to graphs based on name.
		/// </summary>
		public Hashtable GraphHashTable {
			get { return m_GraphHashTable; }
		}
		readonly Hashtable m_GraphHashTable = new Hashtable();


		/// <summary>
		/// List of colour objects in this table.
		/// </summary>
		public VFObjectList ColourList {
			get { return m_ColourList; }
		}
		readonly VFObjectList m_ColourList = new VFObjectList("Colour List");


		/// <summary>
		/// List of columns bunch objects in this table.
		/// </summary>
		public VFObjectList ColumnsBunchList {
			get { return m_ColumnsBunchList; }
		}
		readonly VFObjectList m_ColumnsBunchList = new VFObjectList("Columns Bunch List");


		/// <summary>
		/// Size and position of the window in the UI.
		/// </summary>
		public Rectangle WindowPosition {
			get { return m_WindowPosition.Value; }
			set {
				m_WindowPosition.Value = value;

				// Unlike the title and captions, the window position may change after a view is
				// attached, and the new value is passed on to it.
				if (View != null) {
					View.WindowPosition = WindowPosition;
				}
			}
		}
		VFRectangle m_WindowPosition = new VFRectangle("Window Position", new Rectangle(0, 0, 320, 200));
		#endregion

		#region Columns
		/// <summary>
		/// List of parameter names.
		/// </summary>
		public ArrayList ParameterNameList {
			get { return m_ParameterName.EntryList; }
		}
		readonly VFColumnData m_ParameterName = new VFColumnData("Parameter Name");


		/// <summary>
		/// Column holding the parameter values.
		/// </summary>
		readonly VFColumnData m_ParameterValue = new VFColumnData("Parameter Value");


		/// <summary>
		/// Hash table for access to columns based on name.
		/// </summary>
		public Hashtable ColumnHashTable {
			get { return m_ColumnHashTable; }
		}
		readonly Hashtable m_ColumnHashTable = new Hashtable();


		/// <summary>
		/// Hash table for access to colors based on name.
		/// </summary>
		public Hashtable ColourHashTable {
			get { return m_ColourHashTable; }
		}
		readonly Hashtable m_ColourHashTable = new Hashtable();


		/// <summary>
		/// Hash table for access to columns bunch based on name.
		/// </summary>
		public Hashtable ColumnsBunchHashTable {
			get { return m_ColumnsBunchHashTable; }
		}
		readonly Hashtable m_ColumnsBunchHashTable = new Hashtable();


		/// <summary>
		/// Hash table for access to parameter values based on name.
		/// </summary>
		public Hashtable ParameterHashTable {
			get { return m_ParameterHashTable; }
		}
		readonly Hashtable m_ParameterHashTable = new Hashtable();


		/// <summary>
		/// List of parameter bunch in this table.
		/// </summary>
		public VFObjectList ParameterBunchList {
			get { return m_ParameterBunchList; }
		}
		readonly VFObjectList m_ParameterBunchList = new VFObjectList("Parameter Bunch List");


		/// <summary>
		/// Hash table for access to parameter bunch based on name.
		/// </summary>
		public Hashtable ParameterBunchHashTable {
			get { return m_ParameterBunchHashTable; }
		}
		readonly Hashtable m_ParameterBunchHashTable = new Hashtable();
		#endregion

		#region External Interface Functions
		/// <summary>
		/// The displayed graph (first or only).
		/// </summary>
		public VFGraphData Graph {
			get {
				if (!UseGraph || GraphList.Count == 0) {
					return null;
				} else {
					// Relies on ActiveGraphIndex still being within GraphList, which holds only if
					// it was set after the last change to GraphList.
					return (VFGraphData)GraphList[ActiveGraphIndex];
				}
			}
		}


		/// <summary>
		/// Adds a graph to this table.
		/// </summary>
		/// <param name="graphData"></param>
		public bool AddGraph(VFGraphData graphData)
		{
			if (!UseGraph) {
				Log.Critical("This table data does not support graph data");
				return false;
			}
			if (graphData == null) {
				Log.Critical("Graph data reference is null");
				return false;
			}

			// Sets the graph's back reference to this table before the graph is listed.
			graphData.TableData = this;
			GraphList.Add(graphData);
			// A graph with a duplicate name replaces the earlier one in the lookup while both stay
			// in GraphList. This keeps Hashtable.Add from throwing.
			GraphHashTable.Remove(graphData.Name);
			GraphHashTable.Add(graphData.Name, graphData);
			return true;
		}


		/// <summary>
		/// Adds a column bunch to this table.
		/// </summary>
		/// <param name="columnsBunchData"></param>
		public bool AddColumnsBunch(VFColumnsBunchData columnsBunchData)
		{
			if (columnsBunchData == null) {
				Log.Critical("Columns bunch data reference is null");
				return false;
			}

			ColumnsBunchList.Add(columnsBunchData);
			ColumnsBunchHashTable.Remove(columnsBunchData.Name);
			ColumnsBunchHashTable.Add(columnsBunchData.Name, columnsBunchData);
			return true;
		}


		/// <summary>
		/// Adds parameter bunch to this table.
		/// </summary>
		/// <param name="parameterBunchData"></param>
		public bool AddParameterBunch(VFParameterBunchData parameterBunchData)
		{
			if (parameterBunchData == null) {
				Log.Critical("Parameter bunch data reference is null");
				return false;
			}

			ParameterBunchList.Add(parameterBunchData);
			ParameterBunchHashTable.Remove(parameterBunchData.Name);
			ParameterBunchHashTable.Add(parameterBunchData.Name, parameterBunchData);
			return true;
		}


		/// <summary>
		/// Adds a column to this table.
		/// </summary>
		/// <param name="column"></param>
		/// <returns>The generated column ID.</returns>
		public long AddColumn(VFColumnData column)
		{
			// Only logs, it does not stop the call. The column is still added, but an attached
			// view gets no notice of it.
			if (View != null) {
				Log.Critical("Add column is not allowed after a view has been attached");
			}

			ColumnList.Add(column);
			// Remove before Add replaces an earlier column of the same name in the lookup, but
			// both stay in ColumnList. The ID returned is taken from the column and is not
			// generated here.
			ColumnHashTable.Remove(column.Name);
			ColumnHashTable.Add(column.Name, column);
			return column.ColumnID;
		}


		/// <summary>
		/// Adds a parameter to this table.
		/// </summary>
		/// <param name="parameterName">Parameter name.</param>
		/// <param name="parameterValue">Parameter value.</param>
		/// <returns>The index of the new parameter value entry (not valid for names).</returns>
		public int AddParameter(string parameterName, string parameterValue)
		{
			// This check tests Viewer, while the other add and set guards test View. It only logs
			// and then carries on adding.
			if (Viewer != null) {
				Log.Critical("Add Parameter is not allowed after graph/table initialization");
			}

			// Any exception from adding the name is swallowed. The value is still added, so the
			// name and value lists can drift apart. SetParameter refuses to work once their counts
			// differ.
			try {
				m_ParameterName.EntryList.Add(parameterName);
			} catch (Exception) {
			}
			int index = m_ParameterValue.EntryList.Add(parameterValue);
			m_ParameterHashTable.Remove(parameterName);
			m_ParameterHashTable.Add(parameterName, parameterValue);
			return index;
		}


		/// <summary>
		/// Changes the value of an already added parameter.
		/// </summary>
		/// <param name="parameterName">Name of the parameter to be changed.</param>
		/// <param name="parameterValue">New string to be added to the parameter value.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool SetParameter(string parameterName, string parameterValue)
		{
			// searches parameter value index
			if (ParameterNameList.Count != m_ParameterValue.EntryList.Count) {
				Log.Critical("Number of parameter names does not match the number of parameter values");
				return false;
			}
			int index = -1;
			for (int i = 0; i < ParameterNameList.Count; i++) {
				if (parameterName == (string)ParameterNameList[i]) {
					index = i;
					break;
				}
			}
			if (index < 0) {
				Log.Critical("No parameter with name \"" + parameterName + "\" found");
				return false;
			}

			// change values
			m_ParameterValue.EntryList[index] = parameterValue;
			ParameterHashTable.Remove(parameterName);
			ParameterHashTable.Add(parameterName, parameterValue);
			if (View != null) {
				// A view that fails to update does not undo the change to the stored data, and the
				// method still returns true.
				if (!View.SetParameter(parameterName, parameterValue)) {
					// Logs only once per table, so a view that keeps failing on every entry does
					// not flood the log.
					if (m_FirstWarning) {
						m_FirstWarning = false;
						Log.Warning("Could not set parameter in graph table view");
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Shared by every add and set method, so only the first view failure of any kind is logged
		/// for this table. Later failures are silent.
		/// </summary>
		bool m_FirstWarning = true;


		/// <summary>
		/// Adds a string entry to the last row in a specifically named column. 
		/// Only valid for columns with string or link entry type.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="entry">The string to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool AddEntry(string columnName, string entry)
		{
			// A colour is appended to ColourList before the column is looked up, so it is added
			// even when the column does not exist or has the wrong type. The overloads that take a
			// column ID add no colour at all.
			ColourList.Add(VFColor.NoColor());
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				return AddEntry(column, entry);
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
		}


		/// <summary>
		/// Adds a string entry to the last row in a specifically named column. 
		/// Only valid for columns with string or link entry type.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="entry">The string to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool AddEntry(string columnName, string entry, VFColor color)
		{
			// The given colour is stored even if the entry is rejected later. It is also passed on
			// to the view together with the entry.
			ColourList.Add(color);
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				return AddEntry(column, entry, color);
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
		}


		/// <summary>
		/// Adds a string entry to the last row in a specifically named column. 
		/// Only valid for columns with string or link entry type.
		/// </summary>
		/// <param name="columnID">The target column ID.</param>
		/// <param name="entry">The string to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool AddEntry(long columnID, string entry)
		{
			var column = GetObject(columnID) as VFColumnData;
			if (column != null) {
				return AddEntry(column, entry);
			} else {
				Log.Critical(string.Format("Column with ID {0} does not exist", columnID));
				return false;
			}
		}

		private bool AddEntry(VFColumnData column, string entry)
		{
			if (column.EntryType != ColumnEntryType.String && column.EntryType != ColumnEntryType.Link) {
				Log.Critical("Column " + column.Name + " is not a string or link column");
				return false;
			}

			column.EntryList.Add(entry);
			if (View != null) {
				if (!View.AddEntry(column.ColumnID, entry)) {
					if (m_FirstWarning) {
						m_FirstWarning = false;
						Log.Warning("Could not add string entry to graph table view");
					}
				}
			}
			return true;
		}


		private bool AddEntry(VFColumnData column, string entry, VFColor color)
		{
			if (column.EntryType != ColumnEntryType.String && column.EntryType != ColumnEntryType.Link) {
				Log.Critical("Column " + column.Name + " is not a string or link column");
				return false;
			}

			column.EntryList.Add(entry);
			if (View != null) {
				if (!View.AddEntry(column.ColumnID, entry, color)) {
					if (m_FirstWarning) {
						m_FirstWarning = false;
						Log.Warning("Could not add string entry to graph table view");
					}
				}
			}
			return true;
		}



		/// <summary>
		/// Adds a VFValue entry to the last row in a specifically named column. 
		/// Only valid for columns with number entry type. 
		/// The unit of the passed VFValue must either match the column's unit or 
		/// the VFvalue's unit must be 0 in order for the entry to be valid.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="entry">The VFValue to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool AddEntry(string columnName, VFValue entry)
		{
			// Like the string overload, this adds a NoColor entry whether or not the number entry
			// is accepted.
			ColourList.Add(VFColor.NoColor());
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				if (!AddEntry(column, entry)) {
					return false;
				}
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
			return true;
		}


		/// <summary>
		/// Adds a VFValue entry to the last row in a specifically numbered column. 
		/// Only valid for columns with number entry type. 
		/// The unit of the passed VFValue must either match the column's unit or 
		/// the VFvalue's unit must be 0 in order for the entry to be valid.
		/// </summary>
		/// <param name="columnID">The target column ID.</param>
		/// <param name="entry">The VFValue to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool AddEntry(long columnID, VFValue entry)
		{
			var column = GetObject(columnID) as VFColumnData;
			if (column != null) {
				return AddEntry(column, entry);
			} else {
				Log.Critical(string.Format("Column with ID {0} does not exist", columnID));
				return false;
			}
		}

		private bool AddEntry(VFColumnData column, VFValue entry)
		{
			if (column.EntryType != ColumnEntryType.Number) {
				Log.Critical("Column " + column.Name + " is not a number column");
				return false;
			}

			// A unit of 0 on the entry counts as "no unit" and is accepted for any column. Only
			// the raw Value is stored, so the column's Unit applies to it from then on.
			if (entry.Unit != column.Unit && entry.Unit != 0) {
				Log.Critical("Column unit differs from new entry unit");
				return false;
			}

			column.EntryList.Add(entry.Value);
			if (View != null) {
				if (!View.AddEntry(column.ColumnID, entry)) {
					if (m_FirstWarning) {
						m_FirstWarning = false;
						Log.Warning("Could not add number entry to graph table view");
					}
				}
			}
			return true;
		}



		/// <summary>
		/// Sets the specified entry in the specified column. 
		/// Only valid for entries with string or link entry type.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The entry to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool SetEntry(string columnName, int rowNumber, string entry)
		{
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				return SetEntry(column, rowNumber, entry);
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
		}


		/// <summary>
		/// Sets the specified entry in the specified column. 
		/// Only valid for entries with string or link entry type.
		/// </summary>
		/// <param name="columnID">The target column ID.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The entry to be added.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool SetEntry(long columnID, int rowNumber, string entry)
		{
			var column = GetObject(columnID) as VFColumnData;
			if (column != null) {
				return SetEntry(column, rowNumber, entry);
			} else {
				Log.Critical(string.Format("Column with ID {0} does not exist", columnID));
				return false;
			}
		}

		private bool SetEntry(VFColumnData column, int rowNumber, string entry)
		{
			if (column.EntryType != ColumnEntryType.String && column.EntryType != ColumnEntryType.Link) {
				Log.Critical("Column " + column.Name + " is not a string or link column");
				return false;
			}

			// Row numbers are zero-based and must already exist. SetEntry only overwrites existing
			// rows and never appends.
			if (rowNumber < 0 || rowNumber >= column.EntryList.Count) {
				Log.Critical(string.Format("Row {0} does not exist in the string column {1}", rowNumber, column.Name));
				return false;
			}

			column.EntryList[rowNumber] = entry;
			if (View != null) {
				if (!View.SetEntry(column.ColumnID, rowNumber, entry)) {
					if (m_FirstWarning) {
						m_FirstWarning = false;
						Log.Warning("Could not overwrite string entry in graph table view");
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Sets the specified entry in the specified column. 
		/// Only valid for entries with number entry type.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The entry to be set.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool SetEntry(string columnName, int rowNumber, VFValue entry)
		{
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				return SetEntry(column, rowNumber, entry);
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
		}


		/// <summary>
		/// Sets the specified entry in the specified column. 
		/// Only valid for entries with number entry type.
		/// </summary>
		/// <param name="columnID">The target column ID.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The entry to be set.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool SetEntry(long columnID, int rowNumber, VFValue entry)
		{
			var column = GetObject(columnID) as VFColumnData;
			if (column != null) {
				return SetEntry(column, rowNumber, entry);
			} else {
				Log.Critical(string.Format("Column with ID {0} does not exist", columnID));
				return false;
			}
		}

		private bool SetEntry(VFColumnData column, int rowNumber, VFValue entry)
		{
			if (column.EntryType != ColumnEntryType.Number) {
				Log.Critical("Column " + column.Name + " is not a number column");
				return false;
			}

			if (rowNumber < 0 || rowNumber >= column.EntryList.Count) {
				Log.Critical(string.Format("Row {0} does not exist in the number column {1}", rowNumber, column.Name));
				return false;
			}

			column.EntryList[rowNumber] = entry.Value;
			if (View != null) {
				if (!View.SetEntry(column.ColumnID, rowNumber, entry)) {
					if (m_FirstWarning) {
						m_FirstWarning = false;
						Log.Warning("Could not overwrite number entry in graph table view");
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Gets the specified string entry in the specified column. 
		/// Only valid for columns with string or link entry type.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The string entry.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool GetEntry(string columnName, int rowNumber, out string entry)
		{
			entry = "";
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				return GetEntry(column, rowNumber, out entry);
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
		}


		/// <summary>
		/// Gets the specified string entry in the specified column. 
		/// Only valid for columns with string or link entry type.
		/// </summary>
		/// <param name="columnID">The target column ID.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The string entry.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool GetEntry(long columnID, int rowNumber, out string entry)
		{
			entry = "";
			var column = GetObject(columnID) as VFColumnData;
			if (column != null) {
				return GetEntry(column, rowNumber, out entry);
			} else {
				Log.Critical(string.Format("Column with ID {0} does not exist", columnID));
				return false;
			}
		}

		private bool GetEntry(VFColumnData column, int rowNumber, out string entry)
		{
			entry = "";
			if (column.EntryType != ColumnEntryType.String && column.EntryType != ColumnEntryType.Link) {
				Log.Critical("Column " + column.Name + " is not a string or link column");
				return false;
			}

			if (rowNumber < 0 || rowNumber >= column.EntryList.Count) {
				Log.Critical(string.Format("Row {0} does not exist in the string column {1}", rowNumber, column.Name));
				return false;
			}

			// String and link columns store strings, so the cast expects the entry to be a string
			// or null.
			entry = (string)column.EntryList[rowNumber];
			return true;
		}


		/// <summary>
		/// Gets the specified number entry in the specified column. 
		/// Only valid for entries with number entry type.
		/// </summary>
		/// <param name="columnName">The name of the target column.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The VFValue entry.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool GetEntry(string columnName, int rowNumber, out VFValue entry)
		{
			entry = null;
			var column = ColumnHashTable[columnName] as VFColumnData;
			if (column != null) {
				return GetEntry(column, rowNumber, out entry);
			} else {
				Log.Critical("Column with name \"" + columnName + "\" does not exist");
				return false;
			}
		}


		/// <summary>
		/// Gets the specified number entry in the specified column. 
		/// Only valid for entries with number entry type.
		/// </summary>
		/// <param name="columnID">The target column ID.</param>
		/// <param name="rowNumber">The target row.</param>
		/// <param name="entry">The VFValue entry.</param>
		/// <returns>Indicates whether or not the option has been successful.</returns>
		public bool GetEntry(long columnID, int rowNumber, out VFValue entry)
		{
			entry = null;
			var column = GetObject(columnID) as VFColumnData;
			if (column != null) {
				return GetEntry(column, rowNumber, out entry);
			} else {
				Log.Critical(string.Format("Column with ID {0} does not exist", columnID));
				return false;
			}
		}

		private bool GetEntry(VFColumnData column, int rowNumber, out VFValue entry)
		{
			entry = null;
			if (column.EntryType != ColumnEntryType.Number) {
				Log.Critical("Column " + column.Name + " is not a number column");
				return false;
			}

			if (rowNumber < 0 || rowNumber >= column.EntryList.Count) {
				Log.Critical(string.Format("Row {0} does not exist in the number column {1}", rowNumber, column.Name));
				return false;
			}

			// Numbers are stored as plain doubles, so the VFValue is rebuilt here with the
			// column's unit. A stored value that is not a double throws an InvalidCastException.
			entry = new VFValue((double)column.EntryList[rowNumber], column.Unit, false);
			return true;
		}
		#endregion

		#region Viewer Interface Functions
		/// <summary>
		/// Attaches a viewer (later used for visualisation).
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="exportColumnData"></param>
		/// <param name="view"></param>
		/// <returns></returns>
		public bool AttachViewer(IVFGraphTableViewer viewer, bool exportColumnData, out IVFGraphTableView view)
		{
			// The new viewer is stored before the view is created. If creating or initialising the
			// view fails, Viewer stays set and View may still hold the failed view, so the guards
			// that test View treat it as attached.
			m_Viewer = viewer;
			view = null;
			if (m_Viewer != null) {
				m_View = Viewer.CreateView();
				if (View == null) {
					Log.Critical("Could not create empty graph table view");
					return false;
				} else {
					if (!View.Init(this, exportColumnData)) {
						Log.Critical("Could not initialize graph table view");
						return false;
					}
				}
				view = View;
			} else {
				// Passing a null viewer detaches the view, so it works like DetachViewer.
				m_View = null;
			}

			return true;
		}


		/// <summary>
		/// Creates a viewer (later used for visualisation).
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="view"></param>
		/// <returns></returns>
		public bool CreateView(IVFGraphTableViewer viewer, out IVFGraphTableView view)
		{
			// Creates a separate view without attaching it. View and Viewer are left as they are,
			// and column data is always exported into the new view.
			if (viewer != null) {
				view = viewer.CreateView();
				if (view == null) {
					Log.Critical("Could not create empty graph table view");
					return false;
				} else {
					if (!view.Init(this, true)) {
						Log.Critical("Could not initialize graph table view");
						return false;
					}
				}
				return true;
			} else {
				view = null;
				return true;
			}
		}


		/// <summary>
		/// Detaches the viewer and the view.
		/// </summary>
		/// <returns></returns>
		public bool DetachViewer()
		{
			m_Viewer = null;
			m_View = null;
			return true;
		}


		/// <summary>
		/// The visualisation object (if attached).
		/// </summary>
		public IVFGraphTableView View {
			get { return m_View; }
			set { m_View = value; }
		}
		IVFGraphTableView m_View;


		/// <summary>
		/// The viewer object (if attached).
		/// </summary>
		public IVFGraphTableViewer Viewer {
			get { return m_Viewer; }
			set { m_Viewer = value; }
		}
		IVFGraphTableViewer m_Viewer;
		#endregion

		#region Input/Output Functions
		public override bool FromDataTable(DataTable dataTable, ref int index)
		{
			// The object lists are emptied before the base loader fills them again, so loading
			// does not append to the entries already there. The hash tables are rebuilt only when
			// loading succeeds. After a failed load the lists may be empty while the hash tables
			// still hold the old objects.
			ColumnList.Clear();
			ColumnsBunchList.Clear();
			ParameterBunchList.Clear();
			GraphList.Clear();
			ColourList.Clear();
			bool result = base.FromDataTable(dataTable, ref index);
			if (result) {
				UpdateHashTables();
			}

			return result;
		}



		public override bool FromBinaryReader(BinaryReader binaryReader, out long loadedID)
		{
			// Same order as in FromDataTable: clear the lists, load through the base class, then
			// rebuild the name lookups only on success.
			ColumnList.Clear();
			ColumnsBunchList.Clear();
			ParameterBunchList.Clear();
			GraphList.Clear();
			ColourList.Clear();
			bool result = base.FromBinaryReader(binaryReader, out loadedID);
			if (result) {
				UpdateHashTables();
			}

			return result;
		}



		/// <summary>
		/// Updates the column and the parameter hash tables.
		/// </summary>
		private void UpdateHashTables()
		{
			// update colour hash tables
			ColourHashTable.Clear();
			foreach (VFColor color in ColourList) {
				ColourHashTable.Remove(color.Name);
				ColourHashTable.Add(color.Name, color);
			}

			// update column hash table
			ColumnHashTable.Clear();
			foreach (VFColumnData column in ColumnList) {
				ColumnHashTable.Remove(column.Name);
				ColumnHashTable.Add(column.Name, column);
			}

			// update columns bunch hash table
			ColumnsBunchHashTable.Clear();
			foreach (VFColumnsBunchData columnsBunch in ColumnsBunchList) {
				ColumnsBunchHashTable.Remove(columnsBunch.Name);
				ColumnsBunchHashTable.Add(columnsBunch.Name, columnsBunch);
			}

			// update parameter bunch hash table
			ParameterBunchHashTable.Clear();
			foreach (VFParameterBunchData parameterBunch in ParameterBunchList) {
				ParameterBunchHashTable.Remove(parameterBunch.Name);
				ParameterBunchHashTable.Add(parameterBunch.Name, parameterBunch);
			}

			// update graph hash table
			GraphHashTable.Clear();
			foreach (VFGraphData graphData in GraphList) {
				GraphHashTable.Remove(graphData.Name);
				GraphHashTable.Add(graphData.Name, graphData);
			}

			// update parameter hash table
			ParameterHashTable.Clear();
			// Names and values are paired by position. If the two lists differ in length, the
			// extra entries of the longer one are left out of the hash table instead of throwing;
			// for example 5 names and 4 values give 4 hash entries.
			int min = Math.Min(ParameterNameList.Count, m_ParameterValue.EntryList.Count);
			for (int i = 0; i < min; i++) {
				string key = (string)ParameterNameList[i];
				string value = (string)m_ParameterValue.EntryList[i];
				// Remove before Add makes a repeated key keep its last value; Hashtable.Add alone
				// would throw on a duplicate.
				ParameterHashTable.Remove(key);
				ParameterHashTable.Add(key, value);
			}
		}
		#endregion

		#region Helper Functions
		static VFObject CreateColumn(string name)
		{
			return new VFColumnData(name);
		}


		static VFObject CreateColumnsBunch(string name)
		{
			return new VFColumnsBunchData(name);
		}


		static VFObject CreateParameterBunch(string name)
		{
			return new VFParameterBunchData(name);
		}


		static VFObject CreateGraph(string name)
		{
			return new VFGraphData(name);
		}

		#endregion

		#region Image Functions
		/// <summary>
		/// List of image file paths.
		/// </summary>
		public List<string> ImageFilePaths { get; private set; } = new List<string>();

		/// <summary>
		/// List of image buffers.
		/// </summary>
		public List<byte[]> ImageBuffers { get; private set; } = new List<byte[]>();

		/// <summary>
		/// Total height of all images.
		/// </summary>
		public int ImageHeight { get; private set; } = 0;

		/// <summary>
		/// Add image file to Buffer.
		/// </summary>
		/// <param name="filePath"></param>
		public void AddImageFromFile(string filePath)
		{
			// The image is converted to PNG in memory whatever its format on disk. Its height is
			// added to ImageHeight before the path is recorded. If the file cannot be read, the
			// constructor throws and nothing is changed.
			using (var fileImage = new Bitmap(filePath)) {
				ImageHeight += fileImage.Height;
				using (var ms = new MemoryStream()) {
					fileImage.Save(ms, ImageFormat.Png);
					ImageBuffers.Add(ms.ToArray());
				}
			}
			ImageFilePaths.Add(filePath);
		}

		/// <summary>
		/// Copies the image lists into new lists, so an image added to the source or the target
		/// afterwards does not appear in the other. ImageHeight is a value and is copied. A target
		/// that is not a VFTableData throws only after base.CopyTo has already run on it.
		/// </summary>
		public override void CopyTo(VFObject obj)
		{
			base.CopyTo(obj);
			if (obj is VFTableData target) {
				target.ImageFilePaths = new List<string>(ImageFilePaths);
				target.ImageBuffers = new List<byte[]>(ImageBuffers);
				target.ImageHeight = ImageHeight;
			} else {
				throw new Exception("Object handed into VFTableData.CopyTo() is no instance of VFTableData");
			}
		}
		#endregion
	}
}
