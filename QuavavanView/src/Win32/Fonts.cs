using System;
using System.Runtime.InteropServices;
using Quavavan.Addin;

namespace Quavavan.Win32.Fonts
{
    public enum FontWeight : int
    {
        FW_NORMAL = 400
    }

    public enum FontCharSet : byte
    {
        Default = 1
    }

    public enum FontQuality : byte
    {
        CleartypeNatural = 6
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public FontWeight lfWeight;
        [MarshalAs(UnmanagedType.U1)]
        public bool lfItalic;
        [MarshalAs(UnmanagedType.U1)]
        public bool lfUnderline;
        [MarshalAs(UnmanagedType.U1)]
        public bool lfStrikeOut;
        public FontCharSet lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public FontQuality lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    public static class Fonts
    {
        const uint FR_PRIVATE = 0x10;

        /// <summary>
        /// Adds the face's file to the fonts GDI can draw with: for this process alone when
        /// privateToProcess, else for the whole session. The face counts as activated once its
        /// file added a font.
        /// </summary>
        public static void PreviewActivateFont(FontFace font, bool privateToProcess)
        {
            font.IsActivated = PInvoke.PInvoke.AddFontResourceEx(font.FontFilePath, privateToProcess ? FR_PRIVATE : 0, IntPtr.Zero) > 0;
        }
    }
}
