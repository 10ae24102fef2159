using TelbeRen.DormeDor.Base;
using System;
using System.Collections;

namespace TelbeRen.DormeDor.Data
{
	/// <summary>
	/// What the entries of a column hold: text, a link (path or address) as text, or a number.
	/// </summary>
	public enum ColumnEntryType
	{
		String,
		Link,
		Number
	}

	/// <summary>
	/// A column of a graph table: its entries, their type and, for numbers, their unit.
	/// </summary>
	public class VFColumnData : VFPropertyOwner
	{
		public VFColumnData(string name)
			: base(name)
		{
			Properties.Add(m_EntryType);
			Properties.Add(m_Unit);
		}


		/// <summary>
		/// Entries from the first row on: strings, or doubles for number columns.
		/// </summary>
		public ArrayList EntryList {
			get { return m_EntryList; }
		}
		readonly ArrayList m_EntryList = new ArrayList();


		public ColumnEntryType EntryType {
			get { return (ColumnEntryType)m_EntryType.Value; }
			set { m_EntryType.Value = (int)value; }
		}
		VFInteger m_EntryType = new VFInteger("Entry Type", (int)ColumnEntryType.String);


		/// <summary>
		/// Unit of the numbers in the column (0: no unit).
		/// </summary>
		public int Unit {
			get { return m_Unit.Value; }
			set { m_Unit.Value = value; }
		}
		VFInteger m_Unit = new VFInteger("Unit", 0);


		/// <summary>
		/// The column's object ID, by which the table finds it.
		/// </summary>
		public long ColumnID {
			get { return ID; }
		}


		protected override void WriteValues(Action<object> write)
		{
			base.WriteValues(write);
			write(EntryList.Count);
			foreach (object entry in EntryList) {
				write(entry);
			}
		}


		protected override void ReadValues(Func<object> read)
		{
			base.ReadValues(read);
			EntryList.Clear();
			int count = (int)read();
			for (int i = 0; i < count; i++) {
				EntryList.Add(read());
			}
		}
	}
}
