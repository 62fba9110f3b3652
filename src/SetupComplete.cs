/*
 * The wizard's closing screen shows a message and a Done soft key. Done asks for the mailbox of
 * the service name cached in GlobalCache to be synced, then sets the shared state to Close.
 */
using System;
using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// The last screen: says that the account is set up. Done syncs it and closes the wizard.
	/// </summary>
	public class SetupComplete : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// This is protected so that subclasses such as YahooAccess can insert a Back key ahead of
		/// Done and replace the message.
		/// </summary>
		protected MainMenu mainMenu1;
		private MenuItem menuItem1;
		protected Label Message;

		public SetupComplete()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Done";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // Message
            // 
            this.Message.Location = new System.Drawing.Point(10, 20);
            this.Message.Name = "Message";
            this.Message.Size = new System.Drawing.Size(156, 140);
            this.Message.Text = "Your e-mail account is set up. Choose Done to download your mail now.";
            // 
            // SetupComplete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.Message);
            this.Menu = this.mainMenu1;
            this.Name = "SetupComplete";
            this.Text = "Finish & Download";
            this.ResumeLayout(false);
		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// The sync request comes before the state change, so it runs while this screen is
			// still the current state.
			Services.SyncMailbox(GlobalCache.Instance.ServiceName);
			LandingPage.States.State = StateMachine.States.Close;
		}
	}
}
