using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.WindowsMobile.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmailWizard.Tests
{
    /// <summary>
    /// Drives the wizard as a user does: a LandingPage as Main creates it, its screens' fields and
    /// soft keys, and the phone's configuration file that the stand-in keeps.
    /// </summary>
    public class Wizard : StateMachine
    {
        Wizard() : base(null) { }

        static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(ConfigurationManager).Assembly.Location), "PhoneConfig.xml");

        /// <summary>
        /// A new start on a phone as seeded, with no screens left from an earlier test.
        /// </summary>
        public static LandingPage Start()
        {
            Array.Clear(StateForms, 0, StateForms.Length);
            File.Delete(ConfigFile);
            LandingPage page = new LandingPage();
            page.Show();
            Application.DoEvents();
            return page;
        }

        public static Form Screen
        {
            get { return StateForms[(int)LandingPage.States.State]; }
        }

        public static new StateMachine.States State
        {
            get { return LandingPage.States.State; }
        }

        public static T Field<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        public static void Press(Form form, string key)
        {
            foreach (MenuItem item in form.Menu.MenuItems)
            {
                if (item.Text == key)
                {
                    item.PerformClick();
                    return;
                }
                foreach (MenuItem sub in item.MenuItems)
                    if (sub.Text == key)
                    {
                        sub.PerformClick();
                        return;
                    }
            }
            throw new ArgumentException("No soft key " + key);
        }

        /// <summary>
        /// Selects a provider's button and presses Next.
        /// </summary>
        public static void Choose(LandingPage page, string provider)
        {
            Field<ImageButton>(page, provider).Select();
            Press(page, "Next");
        }

        public static void SignIn(Form form, string address, string password)
        {
            Field<TextBox>(form, "emailTextBox1").Text = address;
            Field<TextBox>(form, "specialPassword1").Text = password;
            Press(form, "Next");
        }

        public static XmlNodeList Accounts()
        {
            XmlDocument store = new XmlDocument();
            store.LoadXml(File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : "<wap-provisioningdoc/>");
            return store.SelectNodes("//characteristic[@type='EMAIL2']/characteristic");
        }

        public static string Parm(XmlNode account, string name)
        {
            return ((XmlElement)account.SelectSingleNode(".//parm[@name='" + name + "']")).GetAttribute("value");
        }

        /// <summary>
        /// What the action wrote to the console, where the mail client stand-in says what it syncs.
        /// </summary>
        public static string Output(Action action)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>
        /// Whether the action started the program of that name on PATH (a script of the test's own
        /// that leaves a mark).
        /// </summary>
        public static bool Started(string program, Action action)
        {
            string folder = Path.Combine(Path.GetTempPath(), "emailwizard-programs");
            string mark = Path.Combine(folder, program + ".started");
            Directory.CreateDirectory(folder);
            File.Delete(mark);
            File.WriteAllText(Path.Combine(folder, program), "#!/bin/sh\ntouch '" + mark + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(folder, program)).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(folder))
                Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            action();
            for (int i = 0; i < 100 && !File.Exists(mark); i++)
                Thread.Sleep(100);
            return File.Exists(mark);
        }

        /// <summary>
        /// Runs the action, answering each error page that shows with the next of the keys (Cancel
        /// once they run out); returns how many showed.
        /// </summary>
        public static int AnswerErrors(Action action, params string[] keys)
        {
            int shown = 0;
            EventHandler idle = delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form is ErrorPage && form.Visible && form.DialogResult == DialogResult.None)
                    {
                        Press(form, shown < keys.Length ? keys[shown] : "Cancel");
                        shown++;
                        return;
                    }
            };
            Application.Idle += idle;
            try { action(); }
            finally { Application.Idle -= idle; }
            return shown;
        }
    }
}
