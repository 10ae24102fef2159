/*
 * Declares the managed side of a COM interface whose implementation lives in an unmanaged
 * component, so the runtime forwards every call through COM interop and no member has a managed
 * body. Every member except the last two takes a portHandle first and then enum selectors and int
 * values. Most members fall into Set/Get pairs, Add/Set/Get/Clear groups over indexed tables, or
 * single control calls. Results come back through out parameters, [In][Out] ref counts and out
 * Array buffers, and only StatisticCounterStatusRead returns a value.
 */
namespace QuanoRen
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The Dual and Dispatchable type-library flags let callers bind through the vtable or
  /// late-bind through IDispatch by DispId. With ComImport, the runtime calls members by
  /// their slot in declaration order, so members must not be reordered, inserted or removed, even
  /// ones no caller uses.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
  [ComImport]
  [Guid("34CE2597-92FE-4C93-B077-B6EA9723A0C4")]
  public interface ITallalorDigRFv4Exerciser
  {
    /// <summary>
    /// DispIds start at 1610743808 and rise by one per member, ending at 1610743866 on dummy1. Each
    /// id therefore equals 1610743808 plus the member's zero-based position among these 59 members.
    /// Inserting or moving a member breaks that match for callers that late-bind by id.
    /// </summary>
    [DispId(1610743808)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetLinkProperty([In] int portHandle, [In] EDIGRFLinkType linkType, [In] EDIGRFV3LinkMap linkMap, [In] EDIGRFLinkProp prop, [In] int val);

    /// <summary>
    /// Unlike SetLinkProperty, this takes no link type or link map, so the setting is addressed by
    /// prop alone on the port.
    /// </summary>
    [DispId(1610743809)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetProperty([In] int portHandle, [In] EDIGRFProp prop, [In] int val);

    /// <summary>
    /// This reads back with the same selector types as SetLinkProperty. The link argument is named
    /// linkNum here but has the same EDIGRFV3LinkMap type as linkMap in the setter. As an out
    /// parameter, val carries nothing in.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743810)]
    void GetLinkProperty([In] int portHandle, [In] EDIGRFLinkType linkType, [In] EDIGRFV3LinkMap linkNum, [In] EDIGRFLinkProp prop, out int val);

    [DispId(1610743811)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetProperty([In] int portHandle, [In] EDIGRFProp prop, out int val);

    /// <summary>
    /// numDw is [In][Out] by ref, so the caller's count is passed in and whatever the component
    /// writes comes back. psaVal is out only, so its incoming contents are not sent.
    /// </summary>
    [DispId(1610743812)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetStatus([In] int portHandle, [In] EDIGRFLinkType linkType, [In] EDIGRFStat stat, [In] [Out] ref int numDw, out Array psaVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743813)]
    void GetReceiveFrameProperty([In] int portHandle, [In] EDIGRFRxType type, [In] EDIGRFRxFrameProperty prop, out int value);

    /// <summary>
    /// startFrameIndex and frameCount pick a run of frames. byteCount goes both ways, the same as
    /// numDw in GetStatus.
    /// </summary>
    [DispId(1610743814)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetReceiveFrames([In] int portHandle, [In] EDIGRFRxType type, [In] EDIGRFAnalyzerDirection captureDirection, [In] int startFrameIndex, [In] int frameCount, [In] [Out] ref int byteCount, out Array psaFrameBuf);

    /// <summary>
    /// This has the same shape as GetReceiveFrames, but the window is given by startByteNumber and
    /// sizeInBytes rather than by frame index and count.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743815)]
    void GetCaptureDataBytes([In] int portHandle, [In] EDIGRFRxType type, [In] EDIGRFAnalyzerDirection captureDirection, [In] int startByteNumber, [In] int sizeInBytes, [In] [Out] ref int byteCount, out Array psaFrameBuf);

    /// <summary>
    /// The timestamp comes back split across two int out parameters, and byteNum goes in and comes
    /// back like the other by-ref counts.
    /// </summary>
    [DispId(1610743816)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetReceiveFrame([In] int portHandle, [In] EDIGRFRxType type, [In] EDIGRFAnalyzerDirection captureDirection, [In] int frameNum, out int timeStampHi, out int timeStampLo, [In] [Out] ref int byteNum, out Array psaVal);

    /// <summary>
    /// This matches GetReceiveFrame with speedInfo inserted before the timestamp pair. Arguments
    /// are positional, so callers moving between the two must shift everything after frameNum.
    /// </summary>
    [DispId(1610743817)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetReceiveFrameSF([In] int portHandle, [In] EDIGRFRxType type, [In] EDIGRFAnalyzerDirection captureDirection, [In] int frameNum, out int speedInfo, out int timeStampHi, out int timeStampLo, [In] [Out] ref int byteNum, out Array psaVal);

    /// <summary>
    /// The start delay is passed as two ints, high then low. EndLoop below takes its loop time in
    /// the same high/low form.
    /// </summary>
    [DispId(1610743818)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StartLoop([In] int portHandle, [In] EDIGRFTxType type, [In] int blockNum, [In] EDIGRFTxPriority priority, [In] int startDelayHigh, [In] int startDelayLow);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743819)]
    void EndLoop([In] int portHandle, [In] int loopTimeHigh, [In] int loopTimeLow);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743820)]
    void GetTransmitFrameProperty([In] int portHandle, [In] EDIGRFTxType type, [In] int blockNum, [In] EDIGRFTxFrameProperty prop, out int value);

    /// <summary>
    /// Only [In] is applied to the by-ref Array, so the array is marshalled to the component and
    /// not copied back. The same holds for every [In] ref Array payload below.
    /// </summary>
    [DispId(1610743821)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddFrameSI([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] int error, [In] int payloadSize, [In] ref Array payload);

    /// <summary>
    /// Nothing in this declaration ties payloadSize to the array's length, so callers must keep the
    /// two consistent themselves.
    /// </summary>
    [DispId(1610743822)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddFrame([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] EDIGRFTxType type, [In] int blockNum, [In] EDIGRFTxPriority prio, [In] int error, [In] EDIGRFTxTimerType timeType, [In] int timeHigh, [In] int timeLow, [In] int payloadSize, [In] ref Array payload);

    /// <summary>
    /// The file name is marshalled as a BSTR. startFrame and totalCount pick which frames of the
    /// file are added.
    /// </summary>
    [DispId(1610743823)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddFramesFromFile([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] EDIGRFTxType type, [In] int blockNum, [In] EDIGRFDataFileExtra extraParam, [In] int error, [In] EDIGRFTxTimerType timeType, [In] int timeHigh, [In] int timeLow, [In] int startFrame, [In] int totalCount, [In] [MarshalAs(UnmanagedType.BStr)] string fileName);

    /// <summary>
    /// frameCount is by ref in both directions, so the count comes back through the same variable
    /// the caller passes in.
    /// </summary>
    [DispId(1610743824)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFrameCountFromFile([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] [Out] ref int frameCount);

    /// <summary>
    /// The parameter list is identical to AddFrame, so only the slot and DispId tell the two calls
    /// apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743825)]
    void AddFrameEncrypted([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] EDIGRFTxType type, [In] int blockNum, [In] EDIGRFTxPriority prio, [In] int error, [In] EDIGRFTxTimerType timeType, [In] int timeHigh, [In] int timeLow, [In] int payloadSize, [In] ref Array payload);

    /// <summary>
    /// Several frames travel in one array, sized by buffSize, instead of one payload per call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743826)]
    void AddFrames([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] EDIGRFTxType type, [In] int blockNum, [In] int buffSize, [In] ref Array psaFrameBuff);

    /// <summary>
    /// This takes AddFrame's arguments plus frameNum after blockNum, which picks the existing frame
    /// to overwrite within the block.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743827)]
    void SetFrame([In] int portHandle, [In] EDIGRFV3LinkMap linkMap, [In] EDIGRFTxType type, [In] int blockNum, [In] int frameNum, [In] EDIGRFTxPriority prio, [In] int error, [In] EDIGRFTxTimerType timeType, [In] int timeHigh, [In] int timeLow, [In] int payloadSize, [In] ref Array payload);

    /// <summary>
    /// This returns as out parameters the fields SetFrame takes, with payloadSize going both ways.
    /// </summary>
    [DispId(1610743828)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFrame([In] int portHandle, [In] EDIGRFTxType type, [In] int blockNum, [In] int frameNum, out EDIGRFTxPriority prio, out int error, out EDIGRFTxTimerType timeType, out int timeHigh, out int timeLow, [In] [Out] ref int payloadSize, out Array payload);

    [DispId(1610743829)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearFrame([In] int portHandle, [In] EDIGRFTxType type, [In] int blockNum);

    [DispId(1610743830)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTransmitBehaviorProperty([In] int portHandle, [In] EDIGRFTxType type, [In] EDIGRFTxBehaviorProperty prop, out int value);

    /// <summary>
    /// This appends an entry without an index. SetTxMemBehavior and GetTxMemBehavior address
    /// entries by behaviorNum instead.
    /// </summary>
    [DispId(1610743831)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTxMemBehavior([In] int portHandle, [In] EDIGRFTxType type, [In] EDIGRFTxBehaviorCntrl ctrl, [In] int blockNum, [In] int start, [In] int count);

    [DispId(1610743832)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTxMemBehavior([In] int portHandle, [In] EDIGRFTxType type, [In] int behaviorNum, [In] EDIGRFTxBehaviorCntrl ctrl, [In] int blockNum, [In] int start, [In] int count);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743833)]
    void GetTxMemBehavior([In] int portHandle, [In] EDIGRFTxType type, [In] int behaviorNum, out EDIGRFTxBehaviorCntrl ctrl, out int blockNum, out int start, out int count);

    /// <summary>
    /// This clears entries per port and tx type, with no behaviorNum, so it acts on the whole set
    /// for that type.
    /// </summary>
    [DispId(1610743834)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearTxMemBehavior([In] int portHandle, [In] EDIGRFTxType type);

    [DispId(1610743835)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSequencerProperty([In] int portHandle, [In] int state, [In] EDIGRFSequencerProperty prop, out int value);

    /// <summary>
    /// An entry is keyed by state and triggerMask. GetSequencerAction reads back nextState, action
    /// and data for the same two keys.
    /// </summary>
    [DispId(1610743836)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetSequencerAction([In] int portHandle, [In] int state, [In] int triggerMask, [In] int nextState, [In] EDIGRFSequencerAction action, [In] int data);

    [DispId(1610743837)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSequencerAction([In] int portHandle, [In] int state, [In] int triggerMask, out int nextState, out EDIGRFSequencerAction action, out int data);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743838)]
    void ClearSequencerMem([In] int portHandle, [In] int state);

    [DispId(1610743839)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CompareData([In] int portHandle, [In] int numFrames, [In] int maxLockingTollerance);

    /// <summary>
    /// This is the only member that yields a double.
    /// </summary>
    [DispId(1610743840)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetCompareStats([In] int portHandle, [In] EDIGRFV4CompareStat compareItem, out double val);

    /// <summary>
    /// RxControl, TxControl, PRBSControl and GPIOControl each take just the port and a mode enum.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743841)]
    void RxControl([In] int portHandle, [In] EDIGRFRxRunType runType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743842)]
    void TxControl([In] int portHandle, [In] EDIGRFTxRunType runType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743843)]
    void PRBSControl([In] int portHandle, [In] EDIGRFPRBSRunType runType);

    [DispId(1610743844)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GPIOControl([In] int portHandle, [In] EDIGRFGPIOControl runMode);

    /// <summary>
    /// The pattern and mask are set per prop here. EnableAckControlProperty switches the same prop
    /// through a separate int.
    /// </summary>
    [DispId(1610743845)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetAckControlProperty([In] int portHandle, [In] EDIGRFV4AckControlProperty prop, [In] int pattern, [In] int mask);

    [DispId(1610743846)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnableAckControlProperty([In] int portHandle, [In] EDIGRFV4AckControlProperty prop, [In] int ena);

    /// <summary>
    /// Patterns are kept per capture direction and per pattern index. GetTriggerMessagePattern
    /// reads them back with the same three keys.
    /// </summary>
    [DispId(1610743847)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTriggerMessagePattern([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTrigPatternIndex pattIndex, [In] int pattern, [In] int mask);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743848)]
    void GetTriggerMessagePattern([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTrigPatternIndex pattIndex, out int pattern, out int mask);

    /// <summary>
    /// Unlike the message patterns, the transmission trigger has no direction or index, so there is
    /// one pattern/mask pair per port.
    /// </summary>
    [DispId(1610743849)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetTransmissionTrigger([In] int portHandle, out int pattern, out int mask);

    [DispId(1610743850)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTransmissionTrigger([In] int portHandle, [In] int pattern, [In] int mask);

    [DispId(1610743851)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetTriggerAction([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTriggerInput trigInput, [In] int action);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743852)]
    void GetTriggerAction([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTriggerInput trigInput, out int action);

    /// <summary>
    /// This takes only the port.
    /// </summary>
    [DispId(1610743853)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ApplyTrigger([In] int portHandle);

    /// <summary>
    /// bankPinMap is an int passed alongside the bank enum. GetGPIOProperty returns its result
    /// through a by-ref count and an out Array, like GetStatus.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743854)]
    void SetGPIOProperty([In] int portHandle, [In] EDIGRFGPIOBank bankNum, [In] int bankPinMap, [In] EDIGRFGPIOProp prop, [In] int value);

    [DispId(1610743855)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetGPIOProperty([In] int portHandle, [In] EDIGRFGPIOBank bankNum, [In] int bankPinMap, [In] EDIGRFGPIOProp prop, [In] [Out] ref int numDw, out Array psaOutVal);

    /// <summary>
    /// Each vector holds a timer value and exactly six bank values, A through F, in fixed
    /// positional order. SetGPIOData and GetGPIOData address a stored vector by vecIndex.
    /// </summary>
    [DispId(1610743856)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddGPIOData([In] int portHandle, [In] int timerData, [In] int valBankA, [In] int valBankB, [In] int valBankC, [In] int valBankD, [In] int valBankE, [In] int valBankF);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743857)]
    void SetGPIOData([In] int portHandle, [In] int vecIndex, [In] int timerData, [In] int valBankA, [In] int valBankB, [In] int valBankC, [In] int valBankD, [In] int valBankE, [In] int valBankF);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743858)]
    void GetGPIOData([In] int portHandle, [In] int vecIndex, out int timerData, out int valBankA, out int valBankB, out int valBankC, out int valBankD, out int valBankE, out int valBankF);

    [DispId(1610743859)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearGPIOData([In] int portHandle);

    /// <summary>
    /// This returns the same six banks as out parameters, with no timer value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743860)]
    void GPIOSnapshot([In] int portHandle, out int bankAValue, out int bankBValue, out int bankCValue, out int bankDValue, out int bankEValue, out int bankFValue);

    /// <summary>
    /// This is the only member whose int is a return value. PreserveSig is not applied, so a
    /// failing HRESULT here or on any member raises a .NET exception rather than being returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743861)]
    int StatisticCounterStatusRead([In] int portHandle, [In] EDIGRFAnalyzerDirection analyzerDirection, [In] EDIGRFStatisticCounterStatus stat);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743862)]
    void StatisticCounterStatusReset([In] int portHandle);

    [DispId(1610743863)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StatisticCounterStatusSnapshot([In] int portHandle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743864)]
    void ClearErrorFlags([In] int portHandle);

    /// <summary>
    /// This is one of the two members without a portHandle. 32 of its 35 parameter types appear in
    /// no other member of this interface, and EDIGRFV4LineRate appears twice. It must keep its slot
    /// between ClearErrorFlags and dummy1.
    /// </summary>
    [DispId(1610743865)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void dummy([In] EDIGRFSequencerTrigger valSequencerTrigger, [In] EDIGRFCaptureState valCapState, [In] EDIGRFErrorFlags valErrFlags, [In] EDIGRFFrameError valFrameError, [In] EDIGRFInterfaceType valv3IntType, [In] EDIGRFV3LinkSpeed valV3Speed, [In] EDIGRFV3TxSpeedControl v3SpeedControl, [In] EDIGRFV4SpeedMode valV4Speed, [In] EDIGRFV4LineRate valV4LineRate, [In] EDIGRFTrigPatternIndex valPatIndex, [In] EDIGRFTriggerAction valPattRoute, [In] EDIGRFTriggers valtriggers, [In] EDIGRFTriggerInput valTrigAction, [In] EDIGRFInternalLoopback valLoopBack, [In] EDIGRFV3ClockSpeed valV3ClkSpeed, [In] EDIGRFV4ClockSpeed valV4ClkSpeed, [In] EDIGRFMGTClockSource valClkSource, [In] EDIGRFPRBSMode valPRBSMode, [In] EDIGRFPRBSType valPRBStype, [In] EDIGRCaptureControl captureControl, [In] EDIGRFV4TriggerOnError triggerOnError, [In] EDIGRFV4RxFrameChecks frameChecks, [In] EDIGRFV4EnableCLCAck enableAck, [In] EDIGRFGPIOEnableOut valGpioOut, [In] EDIGRFGPIOVcc valGpioVcc, [In] EDIGRFGPIORunState valGpioState, [In] EDIGRFV4LineRate valLineRate, [In] EDIGRFV4AckControlProperty prop, [In] EDIGRFProtocolError protoErr, [In] EDIGRFTransmissionState valTxState, [In] EDIGRFPolarity valPolarity, [In] ETallalorDigRFError valError, [In] EDIGRFClockOut valOutClk, [In] EDIGRFV4ProbeConf valV4probeconf, [In] EDIGRFV3ProbeConf valV3probeconf);

    /// <summary>
    /// This is the last slot and DispId. It takes a single int, with no port.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610743866)]
    void dummy1([In] int val);
  }
}
