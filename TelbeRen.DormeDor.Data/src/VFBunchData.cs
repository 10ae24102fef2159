using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Data
{
	/// <summary>
	/// A named bunch of columns of a graph table.
	/// </summary>
	public class VFColumnsBunchData : VFPropertyOwner
	{
		public VFColumnsBunchData(string name)
			: base(name)
		{
		}
	}


	/// <summary>
	/// A named bunch of parameters of a graph table.
	/// </summary>
	public class VFParameterBunchData : VFPropertyOwner
	{
		public VFParameterBunchData(string name)
			: base(name)
		{
		}
	}
}
