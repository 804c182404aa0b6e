/*
 * Declares the GDI and user32 entry points and structs used to draw text, laid out sequentially to
 * match the native structures.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Quavavan.Win32.Fonts;

namespace Quavavan.Win32.PInvoke
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left, Top, Right, Bottom;

        /// <summary>
        /// Stores edges rather than a size; Right and Bottom are X + Width and Y + Height, just
        /// past the last pixel.
        /// </summary>
        public RECT(Rectangle r)
        {
            Left = r.Left;
            Top = r.Top;
            Right = r.Right;
            Bottom = r.Bottom;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct COLORREF
    {
        public uint ColorDWORD;

        public COLORREF(byte r, byte g, byte b)
        {
            // Red goes in the low byte, then green, then blue, so (255, 128, 0) gives 0x000080FF.
            ColorDWORD = r | ((uint)g << 8) | ((uint)b << 16);
        }
    }

    [Flags]
    public enum DrawTextFlags : uint
    {
        /// <summary>
        /// Top and Left are zero, so combining them adds nothing; they name the default alignment.
        /// </summary>
        Top = 0x0,
        Left = 0x0,
        /// <summary>
        /// VCenter takes effect only together with Single.
        /// </summary>
        VCenter = 0x4,
        Single = 0x20,
        EndEllipsis = 0x8000
    }

    public static class PInvoke
    {
        [DllImport("gdi32.dll")]
        public static extern COLORREF SetBkColor(IntPtr hdc, COLORREF color);

        [DllImport("gdi32.dll")]
        public static extern COLORREF SetTextColor(IntPtr hdc, COLORREF color);

        [DllImport("gdi32.dll")]
        public static extern int SetBkMode(IntPtr hdc, int mode);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateFontIndirect([In] LOGFONT lplf);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr obj);

        /// <summary>
        /// Returns the number of fonts added from the file, and zero on failure.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern int AddFontResourceEx(string path, uint flags, IntPtr reserved);

        /// <summary>
        /// The format takes DrawTextFlags values cast to uint.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int DrawText(IntPtr hdc, string text, int count, ref RECT rect, uint format);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
