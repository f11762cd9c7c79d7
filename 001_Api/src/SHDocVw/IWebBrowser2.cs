/*
 * Declares COM interop views of the web browser dispatch interfaces, exposing only Name, Visible
 * and Navigate2 through their DispIds. TypeIdentifier marks them as embedded types that are
 * matched to the real interfaces through their GUIDs.
 */
using System;

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [ComImport, DefaultMember("Name"), Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), TypeIdentifier]
    public interface IWebBrowser2 : IWebBrowserApp
    {
        /// <summary>
        /// DispId 0 makes Name the default member, and it is returned as a BSTR.
        /// </summary>
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x192)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x192)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x192)] [param: In] set; }
        /// <summary>
        /// Each argument is marshaled as a VARIANT by reference, and only URL is required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(500)]
        void Navigate2([In, MarshalAs(UnmanagedType.Struct)] ref object URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Headers);
    }

    [ComImport, DefaultMember("Name"), TypeIdentifier, Guid("0002DF05-0000-0000-C000-000000000046")]
    public interface IWebBrowserApp : IWebBrowser
    {
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    } 
}
