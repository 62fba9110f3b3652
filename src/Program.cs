/*
 * Runs a new LandingPage as the main form until it closes.
 */
using System.Windows.Forms;

namespace EmailWizard
{
    static class Program
    {
        static void Main()
        {
            Application.Run(new LandingPage());
        }
    }
}
