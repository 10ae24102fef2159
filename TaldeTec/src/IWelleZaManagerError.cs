using System.Runtime.InteropServices;

namespace TaldeTec
{
	/// <summary>
	/// IUnknown-based, so declaration order is the vtable order
	/// and must not change.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComConversionLoss()]
	[ComImport()]
	[Guid("01599B51-A731-11D1-B51C-006008903111")]
	public interface IWelleZaManagerError
	{
		uint GetLastError();


		uint GetExecutionState();


		uint ClearError();
	}
}
