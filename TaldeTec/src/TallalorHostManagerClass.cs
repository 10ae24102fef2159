/*
 * Declares the COM host manager class. Each extern method forwards to the COM object named by its
 * Guid. Results come back as strings through out BSTR parameters or, for listings, as a count and
 * an array updated in place.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaldeTec {
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("7C74909F-E3E5-11D3-8E75-0060B0FC8312")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class TallalorHostManagerClass : ITallalorHostManager, TallalorHostManager {
        /// <summary>
        /// Both strings come back from a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        public virtual extern void GetHostInfo([MarshalAs(UnmanagedType.BStr), Out] out string HostName, [MarshalAs(UnmanagedType.BStr), Out] out string HostId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        public virtual extern void GetVersion([MarshalAs(UnmanagedType.BStr), Out] out string pVersion);
        /// <summary>
        /// Count and Directories are In/Out: the caller passes values in and reads the listing
        /// written back. Path and Pattern go in as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        public virtual extern void GetListOfDirectories([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Pattern, [In, Out] ref int Count, [In, Out] ref Array Directories);
        /// <summary>
        /// Same parameter shape as GetListOfDirectories, but for files.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        public virtual extern void GetListOfFiles([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Pattern, [In, Out] ref int Count, [In, Out] ref Array Files);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        public virtual extern void GetRootDirectory([MarshalAs(UnmanagedType.BStr), Out] out string Path);
    }
}
