/*
 * xUnit tests of the Other E-mail branch. A domain found in the ISP database is set up at once; an
 * unknown domain goes through the server screens and is then added to that database. The Advanced
 * screens add authentication, SSL, domain and network parms, and an empty server name keeps the
 * screen. ToOtherEmail3 is shared with LandingPageTests.
 */
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EmailWizard.Tests
{
    public class OtherTests
    {
        /// <summary>
        /// Other E-mail with an address at a domain that the ISP database does not hold, and its
        /// servers, up to OtherEmail3.
        /// </summary>
        public static Form ToOtherEmail3(string address)
        {
            LandingPage page = Wizard.Start();
            // This sets GlobalCache.Instance.Connection, which the DELETE below needs.
            DBAccess.AddConnectionToCache();
            using (SqlCeCommand command = new SqlCeCommand("DELETE FROM ISP WHERE Name = @Name", GlobalCache.Instance.Connection))
            {
                command.Parameters.AddWithValue("@Name", address.Substring(address.IndexOf('@') + 1));
                command.ExecuteNonQuery();
            }
            // The cached list is cleared after the row is removed, so a list loaded earlier does
            // not still hold the domain.
            GlobalCache.Instance.ISPs = null;
            Wizard.Choose(page, "OtherEMail");
            // An address at an unknown domain leads to the server screen, OtherNon20_1.
            Wizard.SignIn(Wizard.Screen, address, "secret");
            Wizard.Field<TextBox>(Wizard.Screen, "IncomingServer").Text = "mail.example.org";
            Wizard.Field<TextBox>(Wizard.Screen, "OutgoingServer").Text = "smtp.example.org";
            // With both servers filled in, Next moves on to OtherNon20_2, the screen this method
            // returns.
            Wizard.Press(Wizard.Screen, "Next");
            Assert.Equal(StateMachine.States.OtherNon20_2, Wizard.State);
            return Wizard.Screen;
        }

        [Fact]
        public void KnownProvider_GivesTheAccountAtOnce()
        {
            Wizard.Choose(Wizard.Start(), "OtherEMail");
            // gmail.com is found in the database, so no server screens appear, and the domain
            // becomes the service name that Done syncs.
            Wizard.SignIn(Wizard.Screen, "jane@gmail.com", "secret");
            Assert.Equal(StateMachine.States.SetupComplete, Wizard.State);
            XmlNode account = Wizard.Accounts().Cast<XmlNode>().Single();
            Assert.Equal("imap.gmail.com", Wizard.Parm(account, "INSERVER"));
            Assert.Equal("smtp.gmail.com", Wizard.Parm(account, "OUTSERVER"));
            Assert.Contains("synchronizing account gmail.com", Wizard.Output(() => Wizard.Press(Wizard.Screen, "Done")));
        }

        [Fact]
        public void UnknownDomain_GivesTheAccount_AndAddsTheProvider()
        {
            Form setup = ToOtherEmail3("jane@example.org");
            Wizard.Field<ComboBox>(setup, "ServerType").Text = "IMAP4";
            // AccountName is stored as SERVICENAME.
            Wizard.Field<TextBox>(setup, "AccountName").Text = "Example";
            Wizard.Press(setup, "Done");
            Assert.Equal(StateMachine.States.SetupComplete, Wizard.State);
            XmlNode account = Wizard.Accounts().Cast<XmlNode>().Single();
            Assert.Equal("Example", Wizard.Parm(account, "SERVICENAME"));
            Assert.Equal("IMAP4", Wizard.Parm(account, "SERVICETYPE"));
            Assert.Equal("mail.example.org", Wizard.Parm(account, "INSERVER"));
            Assert.Equal("smtp.example.org", Wizard.Parm(account, "OUTSERVER"));

            // The cache is cleared so the second run reads the database, where the first run's
            // Done added example.org with its servers.
            GlobalCache.Instance.ISPs = null;
            Wizard.Choose(Wizard.Start(), "OtherEMail");
            // A different user at the same domain now skips the server screens. Start has deleted
            // the store, so Accounts()[0] is this user's account.
            Wizard.SignIn(Wizard.Screen, "joe@example.org", "secret");
            Assert.Equal(StateMachine.States.SetupComplete, Wizard.State);
            Assert.Equal("mail.example.org", Wizard.Parm(Wizard.Accounts()[0], "INSERVER"));
        }

        [Fact]
        public void Advanced_CarriesAuthenticationSslDomainAndNetwork()
        {
            Form setup = ToOtherEmail3("jane@example.org");
            Wizard.Press(setup, "Advanced");
            Form advanced = Wizard.Screen;
            // Unchecking this gives AUTHREQUIRED "0".
            Wizard.Field<CheckBox>(advanced, "OutgoingAuth").Checked = false;
            // With both secure boxes checked, parms 8128000B and 812C000B are both "1".
            Wizard.Field<CheckBox>(advanced, "IncomingSecure").Checked = true;
            Wizard.Field<CheckBox>(advanced, "OutgoingSecure").Checked = true;
            Wizard.Field<TextBox>(advanced, "Domain").Text = "CORP";
            Wizard.Press(advanced, "Next");
            // Network index 1 is stored as the GUID asserted below.
            Wizard.Field<ComboBox>(Wizard.Screen, "Network").SelectedIndex = 1;
            Wizard.Press(Wizard.Screen, "Done");
            Assert.Equal(StateMachine.States.SetupComplete, Wizard.State);
            XmlNode account = Wizard.Accounts().Cast<XmlNode>().Single();
            Assert.Equal("0", Wizard.Parm(account, "AUTHREQUIRED"));
            Assert.Equal("1", Wizard.Parm(account, "8128000B"));
            Assert.Equal("1", Wizard.Parm(account, "812C000B"));
            Assert.Equal("CORP", Wizard.Parm(account, "DOMAIN"));
            Assert.Equal("{A1182988-0D73-439E-87AD-2A5B369F808B}", Wizard.Parm(account, "NETWORK"));
        }

        [Fact]
        public void OtherEmail2_AnEmptyServer_KeepsTheScreen_AndTurnsItsLabelRed()
        {
            Wizard.Choose(Wizard.Start(), "OtherEMail");
            Wizard.SignIn(Wizard.Screen, "jane@example.net", "secret");
            Form servers = Wizard.Screen;
            Wizard.Field<TextBox>(servers, "OutgoingServer").Text = "smtp.example.net";
            // Only the incoming server is empty, so the screen stays, only label1 turns red, and
            // label2 keeps its colour.
            Wizard.Press(servers, "Next");
            Assert.Equal(StateMachine.States.OtherNon20_1, Wizard.State);
            Assert.Equal(Color.Red, Wizard.Field<Label>(servers, "label1").ForeColor);
            Assert.NotEqual(Color.Red, Wizard.Field<Label>(servers, "label2").ForeColor);

            Wizard.Field<TextBox>(servers, "IncomingServer").Text = "mail.example.net";
            // Once the incoming server is filled in, the same Next moves on without returning to
            // the sign-in.
            Wizard.Press(servers, "Next");
            Assert.Equal(StateMachine.States.OtherNon20_2, Wizard.State);
        }
    }
}
