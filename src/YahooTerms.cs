namespace EmailWizard
{
	/// <summary>
	/// Yahoo!'s terms of use; Accept moves on to the Yahoo! sign-in.
	/// </summary>
	public class YahooTerms : AOLTerms
	{
		public YahooTerms()
		{
			AcceptState = StateMachine.States.Yahoo;
			Name = "YahooTerms";
			Terms.Text = "Yahoo! Terms of Use\r\n\r\nBy choosing Accept you agree to the Yahoo! Terms of Service and Privacy Policy for Yahoo! Mail. " +
				"You are responsible for your Yahoo! ID and password and for the mail sent from your account. " +
				"Do not use the service to send unsolicited bulk mail. Yahoo! may change or end the service at any time. " +
				"Data charges from your mobile operator may apply when mail is downloaded to this phone.";
		}
	}
}
