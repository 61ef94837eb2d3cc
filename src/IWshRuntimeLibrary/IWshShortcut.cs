/*
 * Declares a COM interface for a shell shortcut object. FullName is read-only and TargetPath is
 * read-write, and both are marshaled as BSTR strings.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport]
    [DefaultMember("FullName")]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [TypeIdentifier]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Holds the vtable slots of the members between FullName and TargetPath.
        /// </summary>
        void _VtblGap1_9();

        /// <summary>
        /// COM calls bind by vtable slot, so the members above this property must keep their order
        /// and count for TargetPath to reach the right slot.
        /// </summary>
        [DispId(1005)]
        string TargetPath
        {
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1005)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }
    }
}
