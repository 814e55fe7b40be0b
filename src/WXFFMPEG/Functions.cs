/*
 * A cdecl callback that native code calls with a buffer pointer, a width and a height.
 */
using System.Runtime.InteropServices;

namespace Zenvitor.OnlineRecorder.WXFFMPEG
{
    /// <summary>
    /// A delegate handed to native code must stay referenced for as long as native code can call
    /// it, or the garbage collector may reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void VideoDataCallbck(System.IntPtr ptrbuf, int width, int height);
}
