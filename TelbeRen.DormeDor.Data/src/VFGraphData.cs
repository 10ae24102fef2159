using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Data
{
	/// <summary>
	/// A graph of a graph table.
	/// </summary>
	public class VFGraphData : VFPropertyOwner
	{
		public VFGraphData(string name)
			: base(name)
		{
		}


		/// <summary>
		/// The table the graph was added to.
		/// </summary>
		public VFTableData TableData { get; set; }
	}


	/// <summary>
	/// An axis of a graph.
	/// </summary>
	public class VFAxisData : VFPropertyOwner
	{
		public VFAxisData(string name)
			: base(name)
		{
		}
	}


	/// <summary>
	/// A plot of a graph.
	/// </summary>
	public class VFPlotData : VFPropertyOwner
	{
		public VFPlotData(string name)
			: base(name)
		{
		}
	}
}
