namespace EmailWizard
{
	/// <summary>
	/// Says that the AOL account is set up; Done syncs it and closes the wizard.
	/// </summary>
	public class AOLSetupComplete : SetupComplete
	{
		public AOLSetupComplete()
		{
			Name = "AOLSetupComplete";
			Message.Text = "Your AOL account is set up. Choose Done to download your mail now.";
		}
	}
}
