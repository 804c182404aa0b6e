/*
 * Draws a string onto a GDI+ Graphics through native GDI calls so that a ClearType font quality
 * can be requested. It borrows the device context and swaps in its own colors, background mode and
 * font. After drawing, it restores each saved setting, frees the font and hands the context back.
 */
using System;
using System.Drawing;
using Quavavan.Win32.Fonts;
using Quavavan.Win32.PInvoke;

namespace Quavavan.View
{
    // This is a very simple wrapper around the unmanaged GDI API.
    // Windows Forms doesn't provide any way to render text using ClearType
    // except in a Control.

    static class FontRenderer
    {
        public static void DrawText(Graphics graphics, string text, string fontName, int pixelSize, FontWeight weight, bool italic, Rectangle bounds, DrawTextFlags flags, Color foreColor, Color backColor)
        {
            RECT rc = new RECT(bounds);

            IntPtr hdc = graphics.GetHdc();

            COLORREF backBeforeColor = PInvoke.SetBkColor(hdc, new COLORREF(backColor.R, backColor.G, backColor.B));
            COLORREF foreBeforeColor = PInvoke.SetTextColor(hdc, new COLORREF(foreColor.R, foreColor.G, foreColor.B));
            IntPtr beforeFont = IntPtr.Zero;
            int beforeBkMode = PInvoke.SetBkMode(hdc, 1);

            IntPtr hfont = IntPtr.Zero;

            // LOGFONT face names hold 32 characters including the terminator, so a 40-character
            // name keeps only its first 31.
            hfont = PInvoke.CreateFontIndirect(new LOGFONT()
            {
                lfHeight = pixelSize,
                lfCharSet = FontCharSet.Default,
                lfWeight = weight,
                lfItalic = italic,
                lfFaceName = fontName.Length > 31 ? fontName.Substring(0, 31) : fontName,
                lfQuality = FontQuality.CleartypeNatural
            });

            beforeFont = PInvoke.SelectObject(hdc, hfont);

            PInvoke.DrawText(hdc, text, text.Length, ref rc, (uint)flags);

            // The previous font is reselected before DeleteObject so the created font is no longer
            // selected into the context when it is freed.
            PInvoke.SelectObject(hdc, beforeFont);
            PInvoke.SetBkColor(hdc, backBeforeColor);
            PInvoke.SetTextColor(hdc, foreBeforeColor);
            PInvoke.SetBkMode(hdc, beforeBkMode);
            PInvoke.DeleteObject(hfont);

            graphics.ReleaseHdc(hdc);
        }
    }
}
