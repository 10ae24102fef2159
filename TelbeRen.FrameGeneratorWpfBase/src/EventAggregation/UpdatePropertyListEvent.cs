/*
 * Prism pub/sub event whose payload is a single IDebugToolViewModel.
 */
using Prism.Events;

namespace TelbeRen.FrameGeneratorWpfBase.EventAggregation
{
	public class UpdatePropertyListEvent : PubSubEvent<IDebugToolViewModel>
	{
	}
}
