/*
 * Gives a host name and id, a version string, a root directory and lists of directories or files
 * found under a path by a pattern; every string crosses as a BSTR and each list as a SAFEARRAY
 * with a separate count.
 */
namespace TaldeTec
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of TallalorHostManagerClass, with the class's members, order and DispIds.
    /// Its IID is not in these files, so it is declared without ComImport.
    /// </summary>
    public interface ITallalorHostManager
    {
        /// <summary>
        /// Both host values come back through out parameters, so nothing is sent in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        void GetHostInfo([MarshalAs(UnmanagedType.BStr), Out] out string HostName, [MarshalAs(UnmanagedType.BStr), Out] out string HostId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        void GetVersion([MarshalAs(UnmanagedType.BStr), Out] out string pVersion);
        /// <summary>
        /// Count and Directories are in/out: the values passed go to the COM object and its results
        /// replace them; GetListOfFiles works the same way for files.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        void GetListOfDirectories([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Pattern, [In, Out] ref int Count, [In, Out] ref Array Directories);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        void GetListOfFiles([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.BStr)] string Pattern, [In, Out] ref int Count, [In, Out] ref Array Files);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        void GetRootDirectory([MarshalAs(UnmanagedType.BStr), Out] out string Path);
    }
}
