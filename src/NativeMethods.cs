/*
 * Declares kernel32's GetVersionEx and the wide-character OSVERSIONINFO layout it fills, so the
 * two marshal together as the Unicode entry point.
 */
namespace CustomizeKeyAppSelDlg
{
    using System.Runtime.InteropServices;

    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetVersionEx(ref OSVERSIONINFO osVersionInfo);
    }

    /// <summary>
    /// OSVERSIONINFOW; dwOSVersionInfoSize must hold Marshal.SizeOf of this struct before the call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct OSVERSIONINFO
    {
        public int dwOSVersionInfoSize;
        public int dwMajorVersion;
        public int dwMinorVersion;
        public int dwBuildNumber;
        public int dwPlatformId;

        /// <summary>
        /// 128 inline WCHARs make Marshal.SizeOf 5 × 4 + 256 = 276 bytes, the value
        /// dwOSVersionInfoSize must carry.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
    }
}
