namespace EmailWizard 
{
	/// <summary>
	/// The Yahoo! Mail sign-in: AOLBranding's screen and rules, for addresses at yahoo.com, moving
	/// on to YahooAccess.
	/// </summary>
	public class PortalBranding : AOLBranding
	{
		public PortalBranding()
		{
			Name = "PortalBranding";
			Matches = new string[]{"yahoo.com"};
			emailTextBox1.MatchedDomains = Matches;
			SetupState = StateMachine.States.YahooAccess;
			imageHeader1.Text = "Yahoo! Mail";
			label1.Text = "Yahoo! ID:";
			label3.Text = "ex: user@yahoo.com";
		}
	}
}
