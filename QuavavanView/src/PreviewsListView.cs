/*
 * Keeps every face as an item sorted by face name, filters those into a visible list by the
 * quick-find text, and paints only the rows that fall in the scrolled client area, each row
 * itemHeight pixels tall. Init rebuilds the items and tries to keep the selection. Quick find and
 * a new preview size both end in UpdateScrollSize, so the scroll range stays items.Count *
 * itemHeight. Mouse moves track the hovered item and its tooltip, and a click on an enabled item
 * selects it and raises OnItemSelected with its face.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quavavan.Addin;

namespace Quavavan.View
{
    /// <summary>
    /// The scrollable list of font previews: one PreviewListViewItem a face, in FaceName order,
    /// drawn by the items themselves.
    /// </summary>
    public class PreviewsListView : ScrollableControl
    {
        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event OnFontSelectedEvent OnItemSelected = (font) => { };

        public PreviewsListView()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
        }

        public PreviewListViewItem.PreviewSizeEnum PreviewSize
        {
            get { return previewSize; }
            set
            {
                previewSize = value;
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    // The scale is DpiY over kBaseDPI, truncated to an int by the cast, so a scale
                    // between whole steps rounds down.
                    itemHeight = PreviewListViewItem.GetItemHeight(value, (int)(graphics.DpiY / PreviewListViewItem.kBaseDPI));
                }
                UpdateScrollSize();
            }
        }

        /// <summary>
        /// What every preview shows; each face shows its own name while this is empty.
        /// </summary>
        public string PreviewText
        {
            get { return previewText; }
            set { previewText = value; Invalidate(); }
        }

        /// <summary>
        /// Shows only the faces whose name contains this, ignoring case; all when it is empty.
        /// </summary>
        public string QuickFindText
        {
            get { return quickFindText; }
            set { quickFindText = value; ApplyQuickFind(); }
        }

        public void Init(ISet<FontFace> fonts, IAddIn addin, bool resetSelection)
        {
            // The old selection survives only when resetSelection is false, and only if the very
            // same FontFace object is in the new set: FontFace has no equality of its own, so ==
            // compares references. Otherwise selected becomes null.
            FontFace selectedFont = (resetSelection || selected == null) ? null : selected.Font;
            // Old items are discarded here, which is why hovered is cleared below. Each new item
            // gets the add-in.
            allItems = fonts.OrderBy(font => font.FaceName).Select(font => new PreviewListViewItem(font) { AddIn = addin }).ToList();
            selected = allItems.FirstOrDefault(item => item.Font == selectedFont);
            hovered = null;
            ApplyQuickFind();
        }

        public int GetItemCount()
        {
            return items.Count;
        }

        void ApplyQuickFind()
        {
            // Filters allItems, not the current items, so a shorter search text widens the list
            // again. The search is an ordinal substring match that ignores case, so "SANS" matches
            // "DejaVu Sans Mono"; null or empty text keeps every item.
            items = allItems.Where(item => string.IsNullOrEmpty(quickFindText) || item.Font.FaceName.IndexOf(quickFindText, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            UpdateScrollSize();
        }

        void UpdateScrollSize()
        {
            // A width of 0 gives only a vertical scroll range.
            AutoScrollMinSize = new Size(0, items.Count * itemHeight);
            Invalidate();
        }

        PreviewListViewItem ItemAt(Point location)
        {
            // AutoScrollPosition.Y is zero or negative when scrolled, so subtracting it gives the
            // content y. For example, scrolled 100 down with itemHeight 40, a click at y 30 gives
            // (30 + 100) / 40 = 3. A negative y is rejected below, because integer division would
            // truncate -10 / 40 to row 0.
            int index = (location.Y - AutoScrollPosition.Y) / itemHeight;
            return location.Y >= 0 && index < items.Count ? items[index] : null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The loop runs to one row past the number that fits whole, so a partly shown row at
            // the bottom is painted too. ItemBounds is reset on each paint in client coordinates.
            int first = -AutoScrollPosition.Y / itemHeight;
            for (int i = first; i < items.Count && i <= first + ClientSize.Height / itemHeight; i++)
            {
                var item = items[i];
                item.ItemBounds = new Rectangle(0, i * itemHeight + AutoScrollPosition.Y, ClientSize.Width, itemHeight);
                item.Draw(e.Graphics, item == hovered, item == selected, previewSize, string.IsNullOrEmpty(previewText) ? item.Font.FaceName : previewText);
            }
        }

        /// <summary>
        /// The rows have moved, so the whole control is repainted.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetHovered(ItemAt(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHovered(null);
        }

        void SetHovered(PreviewListViewItem item)
        {
            // Acts only on a change, so moving within one row neither repaints nor resets the
            // tooltip; a null item clears the tooltip.
            if (item != hovered)
            {
                hovered = item;
                toolTip.SetToolTip(this, item == null ? null : item.ToolTipText);
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var item = ItemAt(e.Location);
            // A disabled item takes no selection and raises no event. A click on empty space
            // leaves the selection as it is.
            if (item != null && item.Enabled)
            {
                selected = item;
                Invalidate();
                OnItemSelected(item.Font);
            }
        }

        List<PreviewListViewItem> allItems = new List<PreviewListViewItem>();
        List<PreviewListViewItem> items = new List<PreviewListViewItem>();
        PreviewListViewItem hovered;
        PreviewListViewItem selected;
        PreviewListViewItem.PreviewSizeEnum previewSize;
        /// <summary>
        /// Starts at 1 so ItemAt and OnPaint never divide by zero before PreviewSize is first set.
        /// </summary>
        int itemHeight = 1;
        string previewText;
        string quickFindText;
        readonly ToolTip toolTip = new ToolTip();
    }
}
