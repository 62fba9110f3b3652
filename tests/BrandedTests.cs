using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EmailWizard.Tests
{
    public class BrandedTests
    {
        [Fact]
        public void Aol_AcceptSignInDone_WritesTheAccountAndSyncsIt()
        {
            Wizard.Choose(Wizard.Start(), "AOL");
            Wizard.Press(Wizard.Screen, "Accept");
            // A valid @aol.com sign-in goes straight to AOLSetupComplete, and the account is
            // already stored before Done is pressed.
            Wizard.SignIn(Wizard.Screen, "jane@aol.com", "secret");
            Assert.Equal(StateMachine.States.AOLSetupComplete, Wizard.State);
            XmlNode account = Wizard.Accounts().Cast<XmlNode>().Single();
            Assert.Equal("AOL", Wizard.Parm(account, "SERVICENAME"));
            Assert.Equal("imap.aol.com", Wizard.Parm(account, "INSERVER"));
            Assert.Equal("smtp.aol.com", Wizard.Parm(account, "OUTSERVER"));
            // AUTHNAME and REPLYADDR both receive the full address as typed.
            Assert.Equal("jane@aol.com", Wizard.Parm(account, "AUTHNAME"));
            Assert.Equal("jane@aol.com", Wizard.Parm(account, "REPLYADDR"));
            Assert.Equal("secret", Wizard.Parm(account, "AUTHSECRET"));
            // Done's sync is seen only through console output, and it uses the SERVICENAME "AOL".
            Assert.Contains("synchronizing account AOL", Wizard.Output(() => Wizard.Press(Wizard.Screen, "Done")));
            Assert.Equal(StateMachine.States.Close, Wizard.State);
        }

        /// <summary>
        /// An edit made only of asterisks keeps the earlier password "secret". An edit that adds
        /// one real letter among the asterisks stores just that letter, "x".
        /// </summary>
        [Theory]
        [InlineData("**************", "secret")]
        [InlineData("*******x********", "x")]
        public void Aol_EditingTheShownMask_NeverStoresTheAsterisks(string edited, string stored)
        {
            Wizard.Choose(Wizard.Start(), "AOL");
            Wizard.Press(Wizard.Screen, "Accept");
            SpecialPassword password = Wizard.Field<SpecialPassword>(Wizard.Screen, "specialPassword1");
            password.Text = "secret";
            // ActualText holds the real password while Text may show a mask.
            Assert.Equal("secret", password.ActualText);
            password.Text = edited;
            // The field's shown Text, not ActualText, is passed on, and SignIn sets it again
            // before pressing Next.
            Wizard.SignIn(Wizard.Screen, "jane@aol.com", password.Text);
            Assert.Equal(stored, Wizard.Parm(Wizard.Accounts()[0], "AUTHSECRET"));
        }

        [Fact]
        public void Yahoo_AcceptSignInDone_WritesTheAccountAndSyncsIt()
        {
            Wizard.Choose(Wizard.Start(), "Yahoo");
            Wizard.Press(Wizard.Screen, "Accept");
            Wizard.SignIn(Wizard.Screen, "jane@ya", "secret");
            // Yahoo! ends on YahooAccess rather than SetupComplete, and its service name keeps the
            // "!".
            Assert.Equal(StateMachine.States.YahooAccess, Wizard.State);
            XmlNode account = Wizard.Accounts().Cast<XmlNode>().Single();
            Assert.Equal("Yahoo!", Wizard.Parm(account, "SERVICENAME"));
            Assert.Equal("jane@yahoo.com", Wizard.Parm(account, "AUTHNAME"));
            Assert.Equal("imap.mail.yahoo.com", Wizard.Parm(account, "INSERVER"));
            Assert.Equal("smtp.mail.yahoo.com", Wizard.Parm(account, "OUTSERVER"));
            Assert.Contains("synchronizing account Yahoo!", Wizard.Output(() => Wizard.Press(Wizard.Screen, "Done")));
        }

        /// <summary>
        /// The cases cover a foreign domain, an address with no "@", and the other branded
        /// provider's domain.
        /// </summary>
        [Theory]
        [InlineData("AOL", "jane@gmail.com")]
        [InlineData("AOL", "jane")]
        [InlineData("Yahoo", "jane@aol.com")]
        public void SignIn_AtAnotherDomain_TurnsTheHintRed_AndWritesNoAccount(string provider, string address)
        {
            Wizard.Choose(Wizard.Start(), provider);
            Wizard.Press(Wizard.Screen, "Accept");
            // The state after Accept is recorded because AOL and Yahoo! use different sign-in
            // states.
            StateMachine.States signIn = Wizard.State;
            Wizard.SignIn(Wizard.Screen, address, "secret");
            Assert.Equal(signIn, Wizard.State);
            Assert.Equal(Color.Red, Wizard.Field<Label>(Wizard.Screen, "label3").ForeColor);
            Assert.Empty(Wizard.Accounts());
        }
    }
}
