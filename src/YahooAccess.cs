using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// Says that the Yahoo! account is set up; Back returns to the sign-in, Done syncs the account
	/// and closes the wizard.
	/// </summary>
	public class YahooAccess : SetupComplete
	{
		public YahooAccess()
		{
			Name = "YahooAccess";
			Message.Text = "Your Yahoo! account is set up. Choose Done to download your mail now.";
			MenuItem back = new MenuItem();
			back.Text = "Back";
			back.Click += new System.EventHandler(this.back_Click);
			mainMenu1.MenuItems.Add(0, back);
		}

		private void back_Click(object sender, System.EventArgs e)
		{
			LandingPage.States.State = StateMachine.States.Yahoo;
		}
	}
}
