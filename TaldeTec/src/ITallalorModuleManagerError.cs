/*
 * Imports an IUnknown-based COM interface of three parameterless methods, each returning a uint,
 * bound by vtable order.
 */
using System.Runtime.InteropServices;

namespace TaldeTec
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport()]
	[Guid("E1046C13-07C6-11D2-B51C-006008903111")]
	public interface ITallalorModuleManagerError
	{
		uint GetLastError();


		uint GetExecutionState();


		uint ClearError();
	}
}
