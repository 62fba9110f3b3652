/*
 * Shows the provider's terms in a read-only, vertically scrolling text box that fills the form,
 * with two menu commands that only set LandingPage.States.State: Decline sets it to Start and
 * Accept sets it to AcceptState.
 */
using System;
using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// The provider's terms of use, read-only and scrollable. Decline goes back to Start; Accept
	/// moves on to the sign-in.
	/// </summary>
	public class AOLTerms : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		protected TextBox Terms;
		/// <summary>
		/// The state that Accept moves to.
		/// </summary>
		protected StateMachine.States AcceptState = StateMachine.States.AOL;

		public AOLTerms()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from a
			// finalizer.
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
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.Terms = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Decline";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Accept";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // Terms
            // 
            this.Terms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Terms.Multiline = true;
            this.Terms.Name = "Terms";
            this.Terms.ReadOnly = true;
            this.Terms.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Terms.TabIndex = 0;
            this.Terms.Text = "AOL Terms of Use\r\n\r\nBy choosing Accept you agree to the AOL Terms of Service and Privacy Policy for AOL Mail and AIM Mail. " +
                "You are responsible for your screen name and password and for the mail sent from your account. " +
                "Do not use the service to send unsolicited bulk mail. AOL may change or end the service at any time. " +
                "Data charges from your mobile operator may apply when mail is downloaded to this phone.";
            // 
            // AOLTerms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.Terms);
            this.Menu = this.mainMenu1;
            this.Name = "AOLTerms";
            this.Text = "Terms of Use";
            this.ResumeLayout(false);
		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			LandingPage.States.State = StateMachine.States.Start;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// AcceptState is read when Accept is clicked, not when the form is built, so a
			// subclass that assigns it in its own constructor changes where Accept leads.
			LandingPage.States.State = AcceptState;
		}
	}
}
