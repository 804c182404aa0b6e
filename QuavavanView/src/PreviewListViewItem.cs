/*
 * Represents one font entry in a preview list and paints it as a caption with the face name above
 * a sample string in that font. GetItemHeight sizes a row from the preview size and an integer DPI
 * multiplier. Draw derives the same size from the Graphics DPI, then lays out two rectangles
 * inside ItemBounds. It fills the background by hover and selection state, draws the caption with
 * GDI+ and draws the sample through FontRenderer. A font that is not yet activated is activated
 * before its sample is drawn, and disabled entries are grayed and ignore hover and selection.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Resources;
using System.Windows.Forms;
using Quavavan.Addin;
using Quavavan.Win32;
using Quavavan.Win32.Fonts;
using Quavavan.Win32.PInvoke;

namespace Quavavan.View
{
    public class PreviewListViewItem
    {
        #region Constants

        /// <summary>
        /// Used three times in GetItemHeight (above the caption, between caption and preview, below
        /// the preview). GetBoundingRects uses it as an inset on every side plus an extra left
        /// indent for both rectangles.
        /// </summary>
        const int kPadding = 5;

        const int kLargeFontSize = 54;
        const int kMediumFontSize = 36;
        const int kSmallFontSize = 18;

        public enum PreviewSizeEnum
        {
            Small,
            Medium,
            Large
        };

        #endregion
        #region Public Properties

        public Rectangle ItemBounds
        {
            get;
            set;
        }

        public IAddIn AddIn
        {
            get;
            set;
        }

        public bool Enabled
        {
            // An item is disabled only when the add-in reports an Office version of 15 or later
            // and the font is PostScript. AddIn must be set before this is read.
            get
            {
                //Not using GetOfficeVersion here as the clients all know the version number
                //when they set the AddIn property.
                return (AddIn.OfficeVersion() < 15) || (!font.IsPostscriptFont);
            }
        }

        public string ToolTipText
        {
            // Supplies the PostScript message for disabled items and null for enabled ones.
            get
            {
                if (!Enabled)
                {
                    return ViewResources.PostScriptFontsNotSupported;
                }
                return null;
            }
        }

        #endregion

        public const float kBaseDPI = 96.0f;

        static readonly Font captionFont = new Font("Segoe UI", 9F);

        static public Font CaptionFont
        {
            get
            {
                return captionFont;
            }
        }


        /// <summary>
        /// For Large at scaling 2 the preview is 54 * 2 = 108, giving 5 + 108 + 5 +
        /// CaptionFont.Height + 5 = 123 + CaptionFont.Height.
        /// </summary>
        public static int GetItemHeight(PreviewSizeEnum previewSize, int scaling)
        {
            int fontSize = GetPreviewFontSize(previewSize, scaling);
            return kPadding + fontSize + kPadding + CaptionFont.Height + kPadding;
        }

        FontFace font;

        public FontFace Font
        {
            get { return font; }
            private set { font = value; }
        }

        public PreviewListViewItem(FontFace font)
        {
            this.font = font;
        }

        public void Draw(Graphics graphics, bool hovered, bool selected, PreviewSizeEnum previewSize, string previewText)
        {
            Rectangle previewBounds = Rectangle.Empty;
            Rectangle fontNameBounds = Rectangle.Empty;

            Color backColor = SystemColors.Window;

            var format = new StringFormat();

            // The float ratio is truncated, so 144 DPI gives 1.5 and becomes 1; only whole
            // multiples of 96 DPI enlarge the preview.
            int scaler = (int)(graphics.DpiY / kBaseDPI);
            int previewTextSize = GetPreviewFontSize(previewSize, scaler);

            GetBoundingRects(out previewBounds, out fontNameBounds);

            // Hover and selection are cleared for disabled items before any background or text
            // color is chosen.
            selected = selected && Enabled;
            hovered = hovered && Enabled;

            //Fill Background
            if (hovered && !selected)
            {
                backColor = SystemColors.InactiveBorder;
            }
            else if (selected)
            {
                backColor = SystemColors.Highlight;
            }
            using (SolidBrush backgroundBrush = new SolidBrush(backColor))
            {
                graphics.FillRectangle(backgroundBrush, ItemBounds);
            }

            //Draw Font Name
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.Trimming = StringTrimming.EllipsisCharacter;

            // Selected rows draw the caption in the window color for contrast against the
            // highlight background.
            graphics.DrawString(font.FaceName, CaptionFont,
                selected ? SystemBrushes.Window : SystemBrushes.ControlDarkDark, fontNameBounds, format);
            format.Dispose();

            //Draw Preview
            if (!Font.IsActivated)
            {
                Fonts.PreviewActivateFont(Font, true); // This will activate the font or return from being priorly activated
            }

            Color foreColor = SystemColors.WindowText;
            if (!Enabled)
            {
                foreColor = Color.DarkGray;
            }
            else if (selected)
            {
                foreColor = Color.White;
            }

            DrawTextFlags flags = DrawTextFlags.EndEllipsis | DrawTextFlags.VCenter | DrawTextFlags.Left | DrawTextFlags.Top | DrawTextFlags.Single;

            // The sample uses the activation name rather than the face name, always at normal
            // weight, with italic taken from the font.
            FontRenderer.DrawText(graphics, previewText, font.ActivationName, previewTextSize, FontWeight.FW_NORMAL, font.IsItalic, previewBounds, flags, foreColor, SystemColors.Control);
        }

        static int GetPreviewFontSize(PreviewSizeEnum previewSize, int scaler)
        {
            // Medium is the fallback for any enum value not matched below.
            int result = kMediumFontSize;

            switch (previewSize)
            {
                case PreviewSizeEnum.Small:
                    result = kSmallFontSize;
                    break;
                case PreviewSizeEnum.Medium:
                    result = kMediumFontSize;
                    break;
                case PreviewSizeEnum.Large:
                    result = kLargeFontSize;
                    break;
            }

            result *= scaler;

            return result;
        }

        /// <summary>
        /// For ItemBounds (0,0,200,100) the client area is (5,5,190,90). The caption then sits at x
        /// 10, y 5, width 190 and caption-font height. The preview starts at the caption's bottom
        /// with height 90 minus that caption height.
        /// </summary>
        void GetBoundingRects(out Rectangle previewRect, out Rectangle fontNameRect)
        {
            var client = ItemBounds;
            client.Inflate(-kPadding, -kPadding);

            fontNameRect = new Rectangle();
            fontNameRect.Y = client.Y;
            fontNameRect.X = client.X + kPadding;
            fontNameRect.Width = client.Width;
            fontNameRect.Height = CaptionFont.Height;

            previewRect = new Rectangle();
            previewRect.Y = fontNameRect.Bottom;
            previewRect.X = fontNameRect.X;
            previewRect.Width = client.Width;
            previewRect.Height = client.Height - fontNameRect.Height;
        }
    }
}
