/*
 * This screen replaces a provider's screens once the phone holds its maximum number of e-mail
 * accounts. Its message includes Services.MaxMailAccounts, which is read once when the form is
 * built, so later changes to that value do not show. OK sets the shared state back to Start.
 */
using System;
using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// Shown instead of a provider's screens when the phone already holds as many e-mail accounts
	/// as it can. OK goes back to Start.
	/// </summary>
	public class TooMany : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private Label Message;

		public TooMany()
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
            this.menuItem1.Text = "OK";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // Message
            // 
            this.Message.Location = new System.Drawing.Point(10, 20);
            this.Message.Name = "Message";
            this.Message.Size = new System.Drawing.Size(156, 140);
            this.Message.Text = "This phone already holds " + Services.MaxMailAccounts + " e-mail accounts, the most it can hold. " +
                "Delete an account in Messaging before you set up another one.";
            // 
            // TooMany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.Message);
            this.Menu = this.mainMenu1;
            this.Name = "TooMany";
            this.Text = "Mailbox Limit";
            this.ResumeLayout(false);
		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			LandingPage.States.State = StateMachine.States.Start;
		}
	}
}
