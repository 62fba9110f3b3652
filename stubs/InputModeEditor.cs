// Stand-in for the phone's keypad input mode: a desktop keyboard has none, so setting it does
// nothing.
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public enum InputMode
    {
        AlphaABC,
        AlphaT9
    }

    public static class InputModeEditor
    {
        public static void SetInputMode(Control control, InputMode mode)
        {
        }
    }
}
