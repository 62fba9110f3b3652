using System;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Microsoft.WindowsMobile.Configuration;
using Xunit;

namespace EmailWizard.Tests
{
    public class LandingPageTests
    {
        /// <summary>
        /// A DWORD of 1 named after a provider under this key hides that provider's button on a
        /// newly built LandingPage.
        /// </summary>
        const string Branded = @"HKEY_LOCAL_MACHINE\Software\Microsoft\DRANONOEmail\BrandedEmail";
        /// <summary>
        /// These are the control names of the provider buttons, which are also the names Choose
        /// expects.
        /// </summary>
        static readonly string[] Providers = { "AOL", "Live", "Yahoo", "Outlook", "OtherEMail" };

        [Fact]
        public void Start_ShowsTheFiveProviders_HidesOneBrandedOff()
        {
            LandingPage page = Wizard.Start();
            Assert.All(Providers, name => Assert.True(Wizard.Field<ImageButton>(page, name).Visible));
            Registry.SetValue(Branded, "Yahoo", 1, RegistryValueKind.DWord);
            try
            {
                // A new page is built so that it sees the value just set.
                page = Wizard.Start();
                Assert.False(Wizard.Field<ImageButton>(page, "Yahoo").Visible);
                Assert.True(Wizard.Field<ImageButton>(page, "Outlook").Visible);
            }
            finally
            {
                // The value is deleted even when an assert fails, so later tests see all five
                // buttons. OpenSubKey is opened writable for this.
                Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\DRANONOEmail\BrandedEmail", true).DeleteValue("Yahoo");
            }
        }

        [Fact]
        public void Next_ActsOnTheSelectedProvider_CancelCloses()
        {
            LandingPage page = Wizard.Start();
            Wizard.Choose(page, "Yahoo");
            Assert.Equal(StateMachine.States.YahooTerms, Wizard.State);

            page = Wizard.Start();
            Wizard.Press(page, "Cancel");
            // Cancel disposes the landing page rather than moving to another state.
            Assert.True(page.IsDisposed);
        }

        [Fact]
        public void WindowsLive_ClosesTheWizard_AndStartsWindowsLive()
        {
            LandingPage page = Wizard.Start();
            // Started puts a script named WindowsLive.exe first on PATH, then waits up to 100 ×
            // 100 ms for its mark file.
            Assert.True(Wizard.Started("WindowsLive.exe", () => Wizard.Choose(page, "Live")));
            Assert.Equal(StateMachine.States.Close, Wizard.State);
        }

        [Fact]
        public void Outlook_SyncsActiveSync_WhenSetUp_ElseStartsActiveSync()
        {
            LandingPage page = Wizard.Start();
            // With no Sync characteristic stored, Outlook starts ActiveSync.exe.
            Assert.True(Wizard.Started("ActiveSync.exe", () => Wizard.Choose(page, "Outlook")));
            Assert.Equal(StateMachine.States.Close, Wizard.State);

            page = Wizard.Start();
            XmlDocument sync = new XmlDocument();
            sync.LoadXml("<wap-provisioningdoc><characteristic type=\"Sync\"><characteristic type=\"Connection\"><parm name=\"Server\" value=\"mail.example.com\"/></characteristic></characteristic></wap-provisioningdoc>");
            // This is written after Wizard.Start, because Start deletes the store file. Once a
            // Sync connection exists, Outlook syncs "ActiveSync" through the mail client instead.
            ConfigurationManager.ProcessConfiguration(sync, false);
            Assert.Contains("synchronizing account ActiveSync", Wizard.Output(() => Wizard.Choose(page, "Outlook")));
        }

        [Fact]
        public void MailboxLimit_OneBelowLeadsOn_AtTheLimitTooManyGoesBackToStart()
        {
            LandingPage page = Wizard.Start();
            GlobalCache.Instance.Protocol = "POP3";
            // With i running from 1, this creates one account fewer than the limit: with a limit
            // of 5, it creates 4, so AOL still reaches its terms.
            for (int i = 1; i < Services.MaxMailAccounts; i++)
                Services.CreateMailAccount(Guid.NewGuid());
            Wizard.Choose(page, "AOL");
            Assert.Equal(StateMachine.States.AOLTerms, Wizard.State);

            // This account reaches the limit. Each provider that writes an account then shows
            // TooMany, and OK returns to Start, so the same page can be chosen from again.
            Services.CreateMailAccount(Guid.NewGuid());
            foreach (string provider in new[] { "AOL", "Yahoo", "OtherEMail" })
            {
                Wizard.Choose(page, provider);
                Assert.Equal(StateMachine.States.TooManyAccounts, Wizard.State);
                Assert.Equal("Mailbox Limit", Wizard.Screen.Text);
                Wizard.Press(Wizard.Screen, "OK");
                Assert.Equal(StateMachine.States.Start, Wizard.State);
            }
        }

        [Fact]
        public void ErrorPage_RetryTriesAgain_CancelGivesUpAndTheScreenStays()
        {
            // This reaches the last Other E-mail screen for a domain removed from the ISP
            // database.
            Form setup = OtherTests.ToOtherEmail3("jane@example.org");
            Wizard.Field<ComboBox>(setup, "ServerType").Text = "X400";
            // Retry answers the first page and causes a second failed attempt, which Cancel
            // answers, giving a count of 2.
            Assert.Equal(2, Wizard.AnswerErrors(() => Wizard.Press(setup, "Done"), "Retry", "Cancel"));
            // After Cancel the wizard stays on the server-type screen and nothing is stored.
            Assert.Equal(StateMachine.States.OtherNon20_2, Wizard.State);
            Assert.Empty(Wizard.Accounts());
        }
    }
}
