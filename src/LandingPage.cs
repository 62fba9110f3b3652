/*
 * Shows the wizard's first screen, a column of image buttons for AOL/AIM, Windows Live, Yahoo!,
 * Outlook and other e-mail, and owns the static StateMachine that the wizard's screens use to move
 * between steps. The constructor hides any button whose flag under the BrandedEmail registry key
 * is 1, then creates the state machine. The AOL, Yahoo and Other buttons record the choice in
 * GlobalCache.Instance.ISPSelected and move on to a terms or entry step, or to TooManyAccounts
 * when Services.CheckAccounts returns false. Live and Outlook set the Close state and hand over to
 * another application, and Next forwards to whichever button is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
namespace EmailWizard 
{
	public class LandingPage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the other wizard forms, which navigate through LandingPage.States.State; it
		/// is null until a LandingPage has been constructed.
		/// </summary>
		public  static	 StateMachine					States;
		private System.ComponentModel.IContainer components = null;
		private MainMenu							      mainMenu1;
		private MenuItem							      menuItem1;
		private MenuItem							      menuItem2;
		private ImageButton 							      AOL;
		private ImageButton							      Live;
		private ImageButton							      Yahoo;
		private ImageButton						              Outlook;
		private ImageButton						              OtherEMail;

		public LandingPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// A value of 1 hides the AOL button; a value that reads as null or any other integer
			// leaves it visible. The same test follows for the other four buttons.
			RegistryState State = new RegistryState(@"HKEY_LOCAL_MACHINE\Software\Microsoft\DRANONOEmail\BrandedEmail","AOL");
			if (State.CurrentValue != null && (int)State.CurrentValue == 1)
			{
				AOL.Hide();
			}
			State = new RegistryState(@"HKEY_LOCAL_MACHINE\Software\Microsoft\DRANONOEmail\BrandedEmail","Live");
			if (State.CurrentValue != null && (int)State.CurrentValue == 1)
			{
				Live.Hide();
			}
			State = new RegistryState(@"HKEY_LOCAL_MACHINE\Software\Microsoft\DRANONOEmail\BrandedEmail","Yahoo");
			if (State.CurrentValue != null && (int)State.CurrentValue == 1)
			{
				Yahoo.Hide();
			}
			State = new RegistryState(@"HKEY_LOCAL_MACHINE\Software\Microsoft\DRANONOEmail\BrandedEmail","Outlook");
			if (State.CurrentValue != null && (int)State.CurrentValue == 1)
			{
				Outlook.Hide();
			}
			State = new RegistryState(@"HKEY_LOCAL_MACHINE\Software\Microsoft\DRANONOEmail\BrandedEmail","Other");
			if (State.CurrentValue != null && (int)State.CurrentValue == 1)
			{
				OtherEMail.Hide();
			}						
			// Created last, after the buttons are hidden, and given this form.
			States = new StateMachine(this);
		}

		//-----------------------------------------------------------------------------
		/// <summary>
		/// Close the form, exit the application
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Move to second step of the wizard to get the username and password for 
		/// Yahoo.com
		/// </summary>
		private void Yahoo_Click(object sender, System.EventArgs e)
		{
			// Any earlier step is reset to Start first, so the terms or limit state is always
			// entered from Start.
			if (States.State != StateMachine.States.Start)
			{
				States.State = StateMachine.States.Start;
			}
			// Stored before CheckAccounts runs and read by later steps; the AOL screen, for one,
			// copies ISPSelected into ServiceName.
			GlobalCache.Instance.ISPSelected = "Yahoo!";
            if (Services.CheckAccounts())
            {
                States.State = StateMachine.States.YahooTerms;
            }
            else 
            {
                States.State = StateMachine.States.TooManyAccounts;
            }
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Move to the second step of the wizard to get the username and password for
		/// aol.com
		/// </summary>
		private void AOL_Click(object sender, System.EventArgs e)
		{
			if (States.State != StateMachine.States.Start)
			{
				States.State = StateMachine.States.Start;
			}
			GlobalCache.Instance.ISPSelected = "AOL";
            if (Services.CheckAccounts())
            {
                States.State = StateMachine.States.AOLTerms;
            }
            else 
            {
                States.State = StateMachine.States.TooManyAccounts;
            }
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Start windows live mail
		/// </summary>
		private void Live_Click(object sender, System.EventArgs e)
		{
			// Unlike the AOL, Yahoo and Other paths, Live does not reset to Start or call
			// CheckAccounts; it sets Close and then launches Windows Live.
			GlobalCache.Instance.ISPSelected = "Live";
			States.State = StateMachine.States.Close;
			Services.LaunchWindowsLive();
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Go to the third step
		/// </summary>
		private void OtherEMail_Click(object sender, System.EventArgs e)
		{
			if (States.State != StateMachine.States.Start)
			{
				States.State = StateMachine.States.Start;
			}
			// As with Yahoo, ISPSelected is set before the account check, so it holds "Other" even
			// when the wizard goes to TooManyAccounts.
			GlobalCache.Instance.ISPSelected = "Other";
            if (Services.CheckAccounts())
            {            
                States.State = StateMachine.States.Other;
            }
            else 
            {
                States.State = StateMachine.States.TooManyAccounts;
            }
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Route to outlook or start the active sync application
		/// </summary>
		private void Outlook_Click(object sender, System.EventArgs e)
		{
			GlobalCache.Instance.ISPSelected = "Outlook";
			States.State = StateMachine.States.Close;
			
			// When OutlookSetup returns true SyncMailbox is called with "ActiveSync"; otherwise
			// the ActiveSync application is launched.
			if (Services.OutlookSetup())
			{
				Services.SyncMailbox("ActiveSync");
			}
			else
			{
				Services.LaunchActiveSync();
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Call the correct isp based on the selection
		/// </summary>
		private void Next_Click(object sender, System.EventArgs e)
		{
			// Buttons are checked in the fixed order AOL, Live, Yahoo, Outlook, Other, so the
			// first pressed one wins; if none is pressed, Next does nothing.
			if (AOL.Pressed)
			{
				AOL_Click(sender, e);
			}
			else if (Live.Pressed)
			{
				Live_Click(sender, e);
			}
			else if (Yahoo.Pressed)
			{
				Yahoo_Click(sender, e);
			}
			else if (Outlook.Pressed)
			{
				Outlook_Click(sender, e);
			}
			else if (OtherEMail.Pressed)
			{
				OtherEMail_Click(sender, e);
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LandingPage));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.OtherEMail = new EmailWizard.ImageButton();
            this.Outlook = new EmailWizard.ImageButton();
            this.Yahoo = new EmailWizard.ImageButton();
            this.Live = new EmailWizard.ImageButton();
            this.AOL = new EmailWizard.ImageButton();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Cancel";
            this.menuItem1.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Next";
            this.menuItem2.Click += new System.EventHandler(this.Next_Click);
            // 
            // OtherEMail
            // 
            this.OtherEMail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.OtherEMail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OtherEMail.BackgroundImage")));
            this.OtherEMail.Location = new System.Drawing.Point(0, 107);
            this.OtherEMail.Name = "OtherEMail";
            this.OtherEMail.Size = new System.Drawing.Size(176, 20);
            this.OtherEMail.TabIndex = 4;
            this.OtherEMail.Text = "Other E-mail";
            this.OtherEMail.Click += new System.EventHandler(this.OtherEMail_Click);
            // 
            // Outlook
            // 
            this.Outlook.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Outlook.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Outlook.BackgroundImage")));
            this.Outlook.Location = new System.Drawing.Point(0, 81);
            this.Outlook.Name = "Outlook";
            this.Outlook.Size = new System.Drawing.Size(176, 20);
            this.Outlook.TabIndex = 3;
            this.Outlook.Text = "Outlook E-mail";
            this.Outlook.Click += new System.EventHandler(this.Outlook_Click);
            // 
            // Yahoo
            // 
            this.Yahoo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Yahoo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Yahoo.BackgroundImage")));
            this.Yahoo.Location = new System.Drawing.Point(0, 55);
            this.Yahoo.Name = "Yahoo";
            this.Yahoo.Size = new System.Drawing.Size(176, 20);
            this.Yahoo.TabIndex = 2;
            this.Yahoo.Text = "Yahoo! Mail";
            this.Yahoo.Click += new System.EventHandler(this.Yahoo_Click);
            // 
            // Live
            // 
            this.Live.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Live.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Live.BackgroundImage")));
            this.Live.Location = new System.Drawing.Point(0, 29);
            this.Live.Name = "Live";
            this.Live.Size = new System.Drawing.Size(176, 20);
            this.Live.TabIndex = 1;
            this.Live.Text = "Windows Live";
            this.Live.Click += new System.EventHandler(this.Live_Click);
            // 
            // AOL
            // 
            this.AOL.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.AOL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AOL.BackgroundImage")));
            this.AOL.Location = new System.Drawing.Point(0, 3);
            this.AOL.Name = "AOL";
            this.AOL.Size = new System.Drawing.Size(176, 20);
            this.AOL.TabIndex = 0;
            this.AOL.Text = "AOL | AIM Mail";
            this.AOL.Click += new System.EventHandler(this.AOL_Click);
            // 
            // LandingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.OtherEMail);
            this.Controls.Add(this.Outlook);
            this.Controls.Add(this.Yahoo);
            this.Controls.Add(this.Live);
            this.Controls.Add(this.AOL);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "LandingPage";
            this.Text = "Select Account";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LandingPage_KeyDown);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// KeyPreview is set on the form, so this handler receives key presses before the focused
		/// button does.
		/// </summary>
		private void LandingPage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case  Keys.F1: break;
			case  Keys.F2: break;
			case  Keys.F3: break;
			case  Keys.F4: break;
			case  Keys.F5: break;
			case  Keys.F6: break;
			case  Keys.F7: break;
			case  Keys.F8: break;
			case  Keys.F9: break;
			case  Keys.F10: break;
			case  Keys.F11: break;
			case  Keys.F12: break;
			case  Keys.F13: break;
			case  Keys.F14: break;
			case  Keys.F15: break;
			case  Keys.F16: break;
			case  Keys.F17: break;
			case  Keys.F18: break;
			case  Keys.Tab: break;	
			case  Keys.N: break;
			}
		}
	}
}
