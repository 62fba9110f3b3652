using System;
using System.Windows.Forms;

namespace EmailWizard
{
    /// <summary>
    /// A text box for an e-mail address. While hints are on and the text after the "@" is the start
    /// of a matched domain, the box completes the domain and selects the completed part, so that
    /// typing on replaces it.
    /// </summary>
    public class EmailTextBox : TextBox
    {
        private string[] _MatchedDomains = new string[0];
        private bool _EnableDomainNameHints = false;
        private int _LastLength = 0;

        public string[] MatchedDomains
        {
            get { return _MatchedDomains; }
            set { _MatchedDomains = value; }
        }

        public bool EnableDomainNameHints
        {
            get { return _EnableDomainNameHints; }
            set { _EnableDomainNameHints = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Only text that grew beyond what was typed before is completed, so that deleting the
            // completed part works.
            bool grew = Text.Length > _LastLength;
            _LastLength = Text.Length;
            int at = Text.IndexOf("@");
            if (_EnableDomainNameHints && grew && at >= 0 && at < Text.Length - 1)
            {
                string typed = Text.Substring(at + 1);
                foreach (string domain in _MatchedDomains)
                {
                    if (domain.Length > typed.Length && domain.StartsWith(typed))
                    {
                        int length = Text.Length;
                        Text = Text.Substring(0, at + 1) + domain;
                        Select(length, Text.Length - length);
                        _LastLength = length;
                        return;
                    }
                }
            }
            base.OnTextChanged(e);
        }
    }
}
