/*
 * Declares the callback interface a COM component uses to report changes to ports, links, status
 * and triggers, plus one .NET delegate per callback with the same parameters. The interface has no
 * managed implementation here; the runtime routes calls through COM, so the GUID and method layout
 * must stay as declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuanoRen {
    /// <summary>
    /// With an IUnknown-only layout, callers reach methods by vtable slot in declaration order, so
    /// reordering, inserting or removing methods would send events to the wrong handler.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E28D8651-00E7-4E3C-8AF3-CD3938CF2D10")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface ITallalorDigRFv4ExerciserEvents {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LinkPropertyChanged([In] int portHandle, [In] EDIGRFLinkType linkType, [In] int linkMap, [In] EDIGRFLinkProp prop, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PropertyChanged([In] int portHandle, [In] EDIGRFProp prop, [In] int val);
        /// <summary>
        /// psaVal arrives by reference as an untyped System.Array, so any handler must cast its
        /// elements itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StatusChanged([In] int portHandle, [In] int linkMap, [In] EDIGRFStat stat, [In] int numDw, [In] ref System.Array psaVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TriggerPatternChanged([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTrigPatternIndex pattIndex, [In] int pattern, [In] int mask);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TriggerActionChanged([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTriggerInput trigInput, [In] int action);
    }
    /// <summary>
    /// ComVisible(false) keeps these delegate types out of any exported COM type library; they
    /// exist only for managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler([In] int portHandle, [In] EDIGRFLinkType linkType, [In] int linkMap, [In] EDIGRFLinkProp prop, [In] int val);
    [ComVisible(false)]
    public delegate void ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler([In] int portHandle, [In] EDIGRFProp prop, [In] int val);
    [ComVisible(false)]
    public delegate void ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler([In] int portHandle, [In] int linkMap, [In] EDIGRFStat stat, [In] int numDw, [In] ref System.Array psaVal);
    [ComVisible(false)]
    public delegate void ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTrigPatternIndex pattIndex, [In] int pattern, [In] int mask);
    [ComVisible(false)]
    public delegate void ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler([In] int portHandle, [In] EDIGRFAnalyzerDirection captureDirection, [In] EDIGRFTriggerInput trigInput, [In] int action);
}
