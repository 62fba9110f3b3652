/*
 * A TextBox that hides what was typed behind a fixed run of 15 asterisks and keeps the real value
 * in _ActualText. Masking happens when the box loses focus, when ActualText is read, or three
 * seconds after the last keystroke if TimerPassword is on. Editing the mask clears the masked flag
 * so new typing is captured on the next mask.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace EmailWizard
{
    public class SpecialPassword : TextBox
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private string _ActualText = string.Empty;
        private bool _Masked = false;
        private System.Windows.Forms.Timer textTimer;
        public SpecialPassword()
            : base()
        {
            InitializeComponent();
            // Created with the components container, so Dispose releases the timer together with
            // the control.
            textTimer = new System.Windows.Forms.Timer(components);
            textTimer.Tick += new EventHandler(TimerFired);
            Services.SetInputMode(this, Services.InputMode.Spell);
        }

        private void GetText()
        {
            // Skipping empty text and text that is already the mask keeps a second call from
            // overwriting the saved value with asterisks.
            if (this.Text != @"***************" && this.Text != "")
            {
                _ActualText = this.Text;
                this.Text = @"***************";
                _Masked = true;
            }
        }

        private void TimerFired(object sender, EventArgs e)
        {
            // Selecting all after masking means the next keystroke replaces the asterisks rather
            // than adding to them.
            GetText();
            this.SelectAll();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // An edit of the shown mask keeps only what was typed into it, so the asterisks never
            // become the password; deleting from the mask empties the box and leaves the old value.
            if (_Masked && this.Text != @"***************")
            {
                _Masked = false;
                this.Text = this.Text.Replace("*", "");
                this.SelectionStart = this.Text.Length;
            }
            // Turning the timer off and on again restarts its countdown, so the mask appears 3000
            // ms after the last keystroke, not the first.
            if (_TimerPassword)
            {
                textTimer.Enabled = false;
                textTimer.Interval = 3000;
                textTimer.Enabled = true;
            }
            base.OnTextChanged(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            GetText();
            this.SelectAll();
            base.OnLostFocus(e);
        }

        public string ActualText
        {
            // Masks first so the value includes any text still shown in clear; reading this
            // property therefore also hides the box's text.
            get { GetText(); return (_ActualText); }
            // Only stores the value; the box's Text is not changed.
            set { _ActualText = value; }
        }
        /// <summary>
        /// Off by default, so without it masking happens only on focus loss or when ActualText is
        /// read.
        /// </summary>
        private bool _TimerPassword = false;
        public bool TimerPassword
        {
            get { return _TimerPassword; }
            set { _TimerPassword = value; }
        }
    }
}
