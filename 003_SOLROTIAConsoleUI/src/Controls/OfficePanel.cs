/*
 * A WinForms panel that double-buffers and redraws on resize, always paints a fixed light-grey
 * background at runtime, and draws a one-pixel silver border unless HideBorder is set. The border
 * pen is created on the first border paint and released on disposal.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace SOLROTIA.Console.UI.Controls
{
    public class OfficePanel : Panel
    {
        #region Constructors

        public OfficePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #endregion

        #region Properties

        [DefaultValue(false)]
        public bool HideBorder { get; set; }

        [DefaultValue(false)]
        public bool HideBottomLine { get; set; }

        #endregion

        #region Methods

        private Pen borderPen;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (borderPen != null)
            {
                borderPen.Dispose();
                borderPen = null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (HideBorder)
            {
                return;
            }

            if (borderPen == null)
            {
                borderPen = new Pen(Color.Silver);
            }

            if (HideBottomLine)
            {
                // Height + 2 puts the bottom edge below the client area, so only the top and side
                // edges show.
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height + 2));
            }
            else
            {
                // DrawRectangle covers width + 1 by height + 1 pixels, so subtracting one keeps
                // the right and bottom edges visible.
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height - 1));
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color color = Color.FromArgb(240, 240, 240);

            // Skipped in the designer so design-time colors stay; the comparison avoids
            // reassigning on every paint.
            if (BackColor != color && !DesignMode)
                BackColor = color;

            base.OnPaintBackground(e);
        }

        #endregion
    }
}
