/*
 * Makes an ImageHeader focusable and keeps a Pressed flag equal to whether it holds the focus:
 * gaining focus sets it, losing focus clears it, and each change forces a repaint that fills the
 * client area with the highlight brush while pressed. A mouse press only selects the control, so
 * taps and keys reach Pressed through the same focus path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmailWizard
{
    /// <summary>
    /// A focusable ImageHeader. It is Pressed while it is the selected button, and is then drawn
    /// highlighted.
    /// </summary>
    public class ImageButton : ImageHeader
    {
        private bool _Pressed = false;

        public ImageButton() : base()
        {
            // Without a tab stop, key navigation could not move focus here, so the button could
            // never become Pressed from the keypad.
            this.TabStop = true;
        }

        public bool Pressed
        {
            get { return _Pressed; }
        }

        protected override void OnEnter(EventArgs e)
        {
            _Pressed = true;
            // Invalidating makes the highlight appear at once rather than at the next unrelated
            // repaint.
            Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            _Pressed = false;
            Invalidate();
            base.OnLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Selecting first raises OnEnter, so Pressed is already true when the base mouse
            // handling runs.
            Select();
            base.OnMouseDown(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The fill runs after the base background, so the highlight covers it rather than
            // being painted over.
            if (_Pressed)
                e.Graphics.FillRectangle(SystemBrushes.Highlight, ClientRectangle);
        }
    }
}
