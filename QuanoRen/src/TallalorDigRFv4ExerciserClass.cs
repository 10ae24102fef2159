/*
 * Exposes the TallalorDigRFv4Exerciser COM coclass to .NET. The attributes above the class mark it
 * as imported and creatable, and its Guid identifies the COM class that is created when the class
 * is constructed. Each method is an extern with InternalCall, so the runtime forwards every call
 * to the COM object and no managed body runs. Apart from dummy and dummy1, each method takes an
 * Int32 portHandle first, then enum selectors and Int32 values, and returns results through out or
 * ref parameters. No method carries PreserveSigAttribute, so a failing HRESULT from the object
 * surfaces as an exception rather than a return code. Events are raised through
 * ITallalorDigRFv4ExerciserEvents, which ComSourceInterfacesAttribute names.
 */
namespace QuanoRen
{
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("QuanoRen.ITallalorDigRFv4ExerciserEvents\0\0")]
	[global::System.Runtime.InteropServices.GuidAttribute("0EA4D61F-075F-4337-AE86-3F8BFE982FDB")]
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	public partial class TallalorDigRFv4ExerciserClass : ITallalorDigRFv4Exerciser, TallalorDigRFv4Exerciser, ITallalorDigRFv4ExerciserEvents_Event
	{
		/// <summary>
		/// Writes one link property, chosen by prop, for a link selected by linkType and linkMap on
		/// the port. The new value is a plain Int32, so any enum meaning it carries is up to the
		/// caller. Its DispId, 1610743808, is the lowest in the class, and each later member's
		/// DispId is one higher, up to 1610743866 on dummy1: 59 members in all. IDispatch callers
		/// find members by these numbers, so changing one would route late-bound calls to a
		/// different member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743808)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetLinkProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFLinkType linkType, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFLinkProp prop, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 val);
		
		/// <summary>
		/// Port-wide counterpart of SetLinkProperty: there is no link type or link map, only an
		/// EDIGRFProp selector and an Int32 value. GetProperty takes the same selector and returns
		/// the value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFProp prop, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 val);
		
		/// <summary>
		/// Reads back what SetLinkProperty writes, using the same selectors and returning the
		/// result through out val. The third parameter is named linkNum here but has the same
		/// EDIGRFV3LinkMap type as SetLinkProperty's linkMap, so one set of values serves both
		/// calls.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetLinkProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFLinkType linkType, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFLinkProp prop, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 val);
		
		/// <summary>
		/// Mirror of SetProperty. val is out-only, so whatever the caller's variable held before
		/// the call is not passed to the COM object; only the value the object sets comes back.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFProp prop, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 val);
		
		/// <summary>
		/// Returns the status item chosen by stat for one link type. numDw is a ref marked In and
		/// Out, so the caller's value goes to the object and the value the object leaves there
		/// comes back in the same variable. psaVal is out-only and arrives as a System.Array, so
		/// the caller must index or cast it. Unlike GetProperty, which gives one Int32, the result
		/// here is an array and can hold several elements.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFLinkType linkType, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFStat stat, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 numDw, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array psaVal);
		
		/// <summary>
		/// Reads one receive-side frame property as an Int32, selected by an EDIGRFRxType and an
		/// EDIGRFRxFrameProperty. No frame index or capture direction is passed, unlike the
		/// frame-reading calls below.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetReceiveFrameProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxFrameProperty prop, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 value);
		
		/// <summary>
		/// Fetches the frames captured for one receive type and direction, starting at
		/// startFrameIndex and spanning frameCount frames, into psaFrameBuf. byteCount is a ref
		/// marked In and Out, so it is both sent and read back. GetReceiveFrame below reads a
		/// single frame and returns its time stamp and length as separate values.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetReceiveFrames([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 startFrameIndex, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 frameCount, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 byteCount, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array psaFrameBuf);
		
		/// <summary>
		/// Same parameter shape as GetReceiveFrames, except that the range is given in bytes
		/// through startByteNumber and sizeInBytes instead of by frame index and frame count.
		/// byteCount and psaFrameBuf are returned the same way as in GetReceiveFrames.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetCaptureDataBytes([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 startByteNumber, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 sizeInBytes, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 byteCount, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array psaFrameBuf);
		
		/// <summary>
		/// Reads the single captured frame frameNum for one receive type and direction. The time
		/// stamp comes back as two separate out Int32 values, timeStampHi and timeStampLo, and no
		/// combined form is offered. byteNum goes in and comes back, and the frame's data arrives
		/// in psaVal as a System.Array.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743816)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetReceiveFrame([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 frameNum, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timeStampHi, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timeStampLo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 byteNum, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array psaVal);
		
		/// <summary>
		/// Matches GetReceiveFrame except for one extra out value, speedInfo, placed before the
		/// time stamp pair. Callers that need speedInfo must use this variant, because
		/// GetReceiveFrame does not return it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743817)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetReceiveFrameSF([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 frameNum, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 speedInfo, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timeStampHi, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timeStampLo, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 byteNum, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array psaVal);
		
		/// <summary>
		/// Takes a transmit type, a block number, an EDIGRFTxPriority and a start delay passed as
		/// startDelayHigh and startDelayLow. EndLoop takes no type or block, only the port and a
		/// loop time, so the port handle is the only argument the two calls share.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743818)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void StartLoop([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxPriority priority, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 startDelayHigh, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 startDelayLow);
		
		/// <summary>
		/// Counterpart to StartLoop. Its only selector is the port handle. loopTimeHigh and
		/// loopTimeLow form a High and Low pair, the same split that StartLoop, AddFrame and
		/// SetFrame use for their times.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743819)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void EndLoop([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 loopTimeHigh, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 loopTimeLow);
		
		/// <summary>
		/// Transmit-side counterpart of GetReceiveFrameProperty with an added blockNum, so the
		/// property is read for one block of one EDIGRFTxType. The result comes back through out
		/// value as an Int32.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743820)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetTransmitFrameProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxFrameProperty prop, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 value);
		
		/// <summary>
		/// The shortest frame-adding call. It takes a link map, an error value, a payload size and
		/// the payload, with no transmit type, block, priority or timing, unlike AddFrame below.
		/// payload is passed by ref but marked only In, and payloadSize is passed separately from
		/// the array, so the caller supplies both.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743821)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddFrameSI([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 error, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 payloadSize, [global::System.Runtime.InteropServices.InAttribute()] ref System.Array payload);
		
		/// <summary>
		/// Adds one frame to the transmit block selected by type and blockNum, with a priority, an
		/// error value, a timer type and a time passed as timeHigh and timeLow. SetFrame takes the
		/// same fields plus frameNum, and GetFrame returns these fields.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743822)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddFrame([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxPriority prio, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 error, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxTimerType timeType, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeHigh, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeLow, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 payloadSize, [global::System.Runtime.InteropServices.InAttribute()] ref System.Array payload);
		
		/// <summary>
		/// Loads frames from a named file rather than from a payload array; fileName is marshaled
		/// as a BSTR. EDIGRFDataFileExtra extraParam appears only in this call. startFrame and
		/// totalCount are plain Int32 values. GetFrameCountFromFile takes the same link map and
		/// file name and returns a frame count.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743823)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddFramesFromFile([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFDataFileExtra extraParam, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 error, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxTimerType timeType, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeHigh, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeLow, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 startFrame, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 totalCount, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] System.String fileName);
		
		/// <summary>
		/// Takes the same link map and BSTR file name as AddFramesFromFile and returns the count
		/// through frameCount. Because frameCount is a ref marked In and Out, C# requires the
		/// caller to assign it before the call, and the object's value replaces it afterwards.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743824)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetFrameCountFromFile([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] System.String fileName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 frameCount);
		
		/// <summary>
		/// Its parameter list matches AddFrame one for one, in the same order and with the same
		/// types. Any difference between the two lies in the COM object's implementation, not in
		/// what the caller passes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743825)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddFrameEncrypted([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxPriority prio, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 error, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxTimerType timeType, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeHigh, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeLow, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 payloadSize, [global::System.Runtime.InteropServices.InAttribute()] ref System.Array payload);
		
		/// <summary>
		/// Batch form of the frame-adding calls. Instead of one payload with its own priority and
		/// timing, it passes a whole buffer, psaFrameBuff, by ref marked In, together with its size
		/// in buffSize, for one link map, transmit type and block.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743826)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddFrames([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 buffSize, [global::System.Runtime.InteropServices.InAttribute()] ref System.Array psaFrameBuff);
		
		/// <summary>
		/// Same fields as AddFrame, with frameNum inserted after blockNum. GetFrame takes type,
		/// blockNum and frameNum in the same order and returns the remaining fields, so between
		/// them the two calls cover every field except linkMap, which GetFrame does not take.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743827)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetFrame([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkMap linkMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 frameNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxPriority prio, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 error, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxTimerType timeType, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeHigh, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timeLow, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 payloadSize, [global::System.Runtime.InteropServices.InAttribute()] ref System.Array payload);
		
		/// <summary>
		/// Returns each field that SetFrame accepts as an out parameter, except payloadSize, which
		/// is a ref marked In and Out: the caller sends a value and the object's value comes back.
		/// payload comes out as a System.Array.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743828)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetFrame([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 frameNum, [global::System.Runtime.InteropServices.OutAttribute()] out QuanoRen.EDIGRFTxPriority prio, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 error, [global::System.Runtime.InteropServices.OutAttribute()] out QuanoRen.EDIGRFTxTimerType timeType, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timeHigh, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timeLow, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 payloadSize, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array payload);
		
		/// <summary>
		/// Takes only a transmit type and block number. Unlike GetFrame and SetFrame it has no
		/// frameNum, so the call names a block but cannot name a single frame within it.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743829)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ClearFrame([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum);
		
		/// <summary>
		/// Reads one Int32 transmit-behavior property for a transmit type. It takes no behaviorNum,
		/// so it cannot address one behavior entry, whereas SetTxMemBehavior and GetTxMemBehavior
		/// below can.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743830)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetTransmitBehaviorProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxBehaviorProperty prop, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 value);
		
		/// <summary>
		/// Adds a behavior entry for a transmit type, made of an EDIGRFTxBehaviorCntrl value, a
		/// block number, a start and a count. SetTxMemBehavior takes the same values plus
		/// behaviorNum, GetTxMemBehavior reads an entry back by that number, and ClearTxMemBehavior
		/// takes only the type.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743831)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddTxMemBehavior([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxBehaviorCntrl ctrl, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 start, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 count);
		
		/// <summary>
		/// Like AddTxMemBehavior, with behaviorNum placed before ctrl. GetTxMemBehavior uses the
		/// same behaviorNum as its selector and returns ctrl, blockNum, start and count.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743832)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetTxMemBehavior([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 behaviorNum, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxBehaviorCntrl ctrl, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 blockNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 start, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 count);
		
		/// <summary>
		/// All four results are out-only, so nothing the caller's variables hold is passed in. They
		/// come back in the same order in which SetTxMemBehavior takes them after behaviorNum.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743833)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetTxMemBehavior([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 behaviorNum, [global::System.Runtime.InteropServices.OutAttribute()] out QuanoRen.EDIGRFTxBehaviorCntrl ctrl, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 blockNum, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 start, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 count);
		
		/// <summary>
		/// Takes only a port and a transmit type, without behaviorNum, so unlike SetTxMemBehavior
		/// and GetTxMemBehavior it cannot single out one entry.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743834)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ClearTxMemBehavior([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxType type);
		
		/// <summary>
		/// Reads a sequencer property for one state. The state is a plain Int32 rather than an
		/// enum, and SetSequencerAction, GetSequencerAction and ClearSequencerMem use the same
		/// Int32 state parameter.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743835)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSequencerProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 state, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFSequencerProperty prop, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 value);
		
		/// <summary>
		/// Writes the entry for one pair of state and triggerMask: a nextState, an
		/// EDIGRFSequencerAction and an Int32 data value. GetSequencerAction takes the same state
		/// and triggerMask pair as inputs and returns these three fields.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743836)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetSequencerAction([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 state, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 triggerMask, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 nextState, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFSequencerAction action, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 data);
		
		/// <summary>
		/// state and triggerMask are inputs. nextState, action and data are out-only and come back
		/// in the order in which SetSequencerAction takes them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743837)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSequencerAction([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 state, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 triggerMask, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 nextState, [global::System.Runtime.InteropServices.OutAttribute()] out QuanoRen.EDIGRFSequencerAction action, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 data);
		
		/// <summary>
		/// Takes a state number but no trigger mask, so it selects by state alone rather than by
		/// the state and mask pair that the action calls use.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743838)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ClearSequencerMem([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 state);
		
		/// <summary>
		/// Takes a frame count and a tolerance value, both Int32, and returns nothing. The
		/// parameter name maxLockingTollerance is used as it stands. GetCompareStats is the member
		/// that returns compare values.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743839)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CompareData([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 numFrames, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 maxLockingTollerance);
		
		/// <summary>
		/// The only member that returns a Double. One EDIGRFV4CompareStat selector chooses which
		/// value comes back through out val.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743840)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetCompareStats([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4CompareStat compareItem, [global::System.Runtime.InteropServices.OutAttribute()] out System.Double val);
		
		/// <summary>
		/// Receive-side run control driven by one EDIGRFRxRunType value. TxControl, PRBSControl and
		/// GPIOControl below have the same two-argument shape, each with its own enum.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743841)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RxControl([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFRxRunType runType);
		
		/// <summary>
		/// Transmit-side counterpart of RxControl. It takes an EDIGRFTxRunType in the same
		/// position.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743842)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void TxControl([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTxRunType runType);
		
		/// <summary>
		/// Same shape as RxControl and TxControl, taking an EDIGRFPRBSRunType.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743843)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PRBSControl([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFPRBSRunType runType);
		
		/// <summary>
		/// Same shape again, but the enum here is EDIGRFGPIOControl and the parameter is named
		/// runMode rather than runType.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743844)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GPIOControl([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOControl runMode);
		
		/// <summary>
		/// Writes a pattern and a mask for one EDIGRFV4AckControlProperty. EnableAckControlProperty
		/// takes the same selector with an Int32 ena instead, so setting the pattern and mask and
		/// enabling the property are separate calls.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743845)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetAckControlProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4AckControlProperty prop, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 pattern, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 mask);
		
		/// <summary>
		/// Takes the same EDIGRFV4AckControlProperty selector as SetAckControlProperty. ena is
		/// passed as an Int32 rather than as a bool.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743846)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void EnableAckControlProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4AckControlProperty prop, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 ena);
		
		/// <summary>
		/// Stores a pattern and a mask for one capture direction and for one pattern slot chosen by
		/// EDIGRFTrigPatternIndex. GetTriggerMessagePattern returns the same pair for the same
		/// three selectors.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743847)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetTriggerMessagePattern([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTrigPatternIndex pattIndex, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 pattern, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 mask);
		
		/// <summary>
		/// pattern and mask are out-only and come back in the order in which
		/// SetTriggerMessagePattern takes them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743848)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetTriggerMessagePattern([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTrigPatternIndex pattIndex, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 pattern, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 mask);
		
		/// <summary>
		/// Unlike the message-pattern calls, this one takes no direction and no pattern index; the
		/// port handle is its only selector. The pattern and mask come back as two out values.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743849)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetTransmissionTrigger([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 pattern, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 mask);
		
		/// <summary>
		/// Writes the pair that GetTransmissionTrigger returns, in the same order: pattern, then
		/// mask.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743850)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetTransmissionTrigger([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 pattern, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 mask);
		
		/// <summary>
		/// Sets the action for one trigger input in one capture direction. action is a plain Int32,
		/// although the namespace has an EDIGRFTriggerAction enum, as dummy's parameter list shows.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743851)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetTriggerAction([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTriggerInput trigInput, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 action);
		
		/// <summary>
		/// Reads back the Int32 action that SetTriggerAction writes for the same direction and
		/// trigger input, through out action.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743852)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetTriggerAction([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection captureDirection, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTriggerInput trigInput, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 action);
		
		/// <summary>
		/// Takes only the port handle and returns nothing. It is the only trigger call with no
		/// pattern, mask or action arguments.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743853)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ApplyTrigger([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle);
		
		/// <summary>
		/// Writes one GPIO property for a bank chosen by EDIGRFGPIOBank and a bankPinMap Int32.
		/// GetGPIOProperty takes the same four selectors but returns an array instead of a single
		/// value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743854)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetGPIOProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOBank bankNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 bankPinMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOProp prop, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 value);
		
		/// <summary>
		/// Returns its result in psaOutVal, with numDw passed in and read back, the same pattern
		/// that GetStatus uses, rather than as one Int32 matching the value that SetGPIOProperty
		/// takes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743855)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetGPIOProperty([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOBank bankNum, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 bankPinMap, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOProp prop, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref System.Int32 numDw, [global::System.Runtime.InteropServices.OutAttribute()] out System.Array psaOutVal);
		
		/// <summary>
		/// Adds one GPIO vector: a timer value and one Int32 for each of the six banks, A through
		/// F. SetGPIOData takes the same values with vecIndex first, and GetGPIOData returns them
		/// for a given index.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743856)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddGPIOData([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timerData, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankA, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankB, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankC, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankD, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankE, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankF);
		
		/// <summary>
		/// Same bank values as AddGPIOData, with vecIndex first. GetGPIOData uses that same index
		/// to select the vector it returns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743857)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetGPIOData([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 vecIndex, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 timerData, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankA, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankB, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankC, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankD, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankE, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 valBankF);
		
		/// <summary>
		/// Returns the timer value and the six bank values as out-only Int32s, in the order in
		/// which SetGPIOData takes them after vecIndex.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743858)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetGPIOData([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] System.Int32 vecIndex, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 timerData, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 valBankA, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 valBankB, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 valBankC, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 valBankD, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 valBankE, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 valBankF);
		
		/// <summary>
		/// Takes only the port handle, with no vecIndex, so unlike SetGPIOData and GetGPIOData it
		/// cannot target a single vector.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743859)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ClearGPIOData([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle);
		
		/// <summary>
		/// Returns six Int32 values, one for each bank A to F. Unlike GetGPIOData it has no timer
		/// value and no vector index.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743860)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GPIOSnapshot([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 bankAValue, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 bankBValue, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 bankCValue, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 bankDValue, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 bankEValue, [global::System.Runtime.InteropServices.OutAttribute()] out System.Int32 bankFValue);
		
		/// <summary>
		/// The only member with a non-void return: the counter selected for one analyzer direction
		/// comes back as the Int32 result rather than through an out parameter.
		/// StatisticCounterStatusReset and StatisticCounterStatusSnapshot take just the port
		/// handle.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743861)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 StatisticCounterStatusRead([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFAnalyzerDirection analyzerDirection, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFStatisticCounterStatus stat);
		
		/// <summary>
		/// Takes only the port handle, with no direction or counter selector, unlike
		/// StatisticCounterStatusRead.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743862)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void StatisticCounterStatusReset([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle);
		
		/// <summary>
		/// Also takes only the port. StatisticCounterStatusRead is the member that returns counter
		/// values, one selected counter per call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743863)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void StatisticCounterStatusSnapshot([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle);
		
		/// <summary>
		/// Takes only the port handle, with no flag selector or mask, although an EDIGRFErrorFlags
		/// enum appears in dummy's parameter list.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743864)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ClearErrorFlags([global::System.Runtime.InteropServices.InAttribute()] System.Int32 portHandle);
		
		/// <summary>
		/// Takes no port handle. Each of its 35 parameters is one enum value from the QuanoRen
		/// namespace, and EDIGRFV4LineRate appears twice, as valV4LineRate and valLineRate. It
		/// returns nothing.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743865)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void dummy([global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFSequencerTrigger valSequencerTrigger, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFCaptureState valCapState, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFErrorFlags valErrFlags, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFFrameError valFrameError, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFInterfaceType valv3IntType, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3LinkSpeed valV3Speed, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3TxSpeedControl v3SpeedControl, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4SpeedMode valV4Speed, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4LineRate valV4LineRate, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTrigPatternIndex valPatIndex, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTriggerAction valPattRoute, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTriggers valtriggers, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTriggerInput valTrigAction, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFInternalLoopback valLoopBack, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3ClockSpeed valV3ClkSpeed, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4ClockSpeed valV4ClkSpeed, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFMGTClockSource valClkSource, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFPRBSMode valPRBSMode, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFPRBSType valPRBStype, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRCaptureControl captureControl, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4TriggerOnError triggerOnError, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4RxFrameChecks frameChecks, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4EnableCLCAck enableAck, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOEnableOut valGpioOut, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIOVcc valGpioVcc, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFGPIORunState valGpioState, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4LineRate valLineRate, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4AckControlProperty prop, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFProtocolError protoErr, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFTransmissionState valTxState, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFPolarity valPolarity, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.ETallalorDigRFError valError, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFClockOut valOutClk, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV4ProbeConf valV4probeconf, [global::System.Runtime.InteropServices.InAttribute()] QuanoRen.EDIGRFV3ProbeConf valV3probeconf);
		
		/// <summary>
		/// Takes a single Int32 and, like dummy, no port handle. Its DispId, 1610743866, is the
		/// highest in the class.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1610743866)]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void dummy1([global::System.Runtime.InteropServices.InAttribute()] System.Int32 val);
	}
}
