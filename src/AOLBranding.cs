/*
 * Collects an AOL or AIM screen name and password for one step of the e-mail setup wizard and
 * turns them into a mail account. Next accepts the entry only when the text after the first "@"
 * equals aol.com or aim.com ignoring case. It then loads the ISP list, copies the matching ISP's
 * server settings and the user's entries into GlobalCache.Instance, and calls
 * Services.CreateMailAccount. On success it moves the shared LandingPage.States machine to
 * SetupState, while a rejected domain turns the example label red.
 */
namespace EmailWizard 
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	using Microsoft.WindowsMobile.Configuration;
	using Microsoft.WindowsMobile.PocketOutlook;
	using Microsoft.WindowsCE.Forms;

	//---------------------------------------------------------------------------------
	public class AOLBranding : System.Windows.Forms.Form
	{
		private   System.ComponentModel.IContainer 	components		=	null;
		private   MainMenu							mainMenu1;
		private   MenuItem							menuItem1;
		private   MenuItem							menuItem2;
		protected EmailTextBox						emailTextBox1;
		private   Label								label2;
		protected Label								label1;		
		private   CheckBox							SavePassword	=	null;
		protected ImageHeader						imageHeader1;
		private	  SpecialPassword					specialPassword1;
		protected Label 							label3;
		
		/// <summary>
		/// Domains accepted on Next and also given to the text box as hints; the Next check
		/// compares them ignoring case.
		/// </summary>
		protected string[]							Matches		    =	new string[]{"aol.com","aim.com"};
		/// <summary>
		/// The state that Next moves to once the account is created.
		/// </summary>
		protected StateMachine.States				SetupState		=	StateMachine.States.AOLSetupComplete;

		//-----------------------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		public AOLBranding()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Assigned after InitializeComponent because emailTextBox1 only exists once that call
			// has created it.
			emailTextBox1.MatchedDomains = Matches;
			InputModeEditor.SetInputMode(emailTextBox1, InputMode.AlphaT9);
			InputModeEditor.SetInputMode(specialPassword1, InputMode.AlphaT9);
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AOLBranding));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SavePassword = new System.Windows.Forms.CheckBox();
            this.imageHeader1 = new EmailWizard.ImageHeader();
            this.emailTextBox1 = new EmailWizard.EmailTextBox();
            this.specialPassword1 = new EmailWizard.SpecialPassword();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Back";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Next";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 19);
            this.label2.Text = "Password:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 19);
            this.label1.Text = "Screen Name:";
            // 
            // SavePassword
            // 
            this.SavePassword.Checked = true;
            this.SavePassword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SavePassword.Location = new System.Drawing.Point(17, 150);
            this.SavePassword.Name = "SavePassword";
            this.SavePassword.Size = new System.Drawing.Size(112, 19);
            this.SavePassword.TabIndex = 2;
            this.SavePassword.Text = "Save Password";
            // 
            // imageHeader1
            // 
            this.imageHeader1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.imageHeader1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageHeader1.BackgroundImage")));
            this.imageHeader1.Font = new System.Drawing.Font("Segoe Condensed", 18F, System.Drawing.FontStyle.Regular);
            this.imageHeader1.Location = new System.Drawing.Point(0, 0);
            this.imageHeader1.Name = "imageHeader1";
            this.imageHeader1.Size = new System.Drawing.Size(176, 32);
            this.imageHeader1.TabIndex = 3;
            this.imageHeader1.TabStop = false;
            this.imageHeader1.Text = "AOL | AIM Mail";
            // 
            // emailTextBox1
            // 
            this.emailTextBox1.EnableDomainNameHints = true;
            this.emailTextBox1.Location = new System.Drawing.Point(17, 57);
            this.emailTextBox1.MaxLength = 255;
            this.emailTextBox1.Name = "emailTextBox1";
            this.emailTextBox1.Size = new System.Drawing.Size(143, 20);
            this.emailTextBox1.TabIndex = 0;
            // 
            // specialPassword1
            // 
            this.specialPassword1.Location = new System.Drawing.Point(17, 124);
            this.specialPassword1.MaxLength = 255;
            this.specialPassword1.Name = "specialPassword1";
            this.specialPassword1.Size = new System.Drawing.Size(143, 20);
            this.specialPassword1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label3.Location = new System.Drawing.Point(17, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 22);
            this.label3.Text = "ex: user@aol.com or user@aim.com";
            // 
            // AOLBranding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.specialPassword1);
            this.Controls.Add(this.imageHeader1);
            this.Controls.Add(this.emailTextBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SavePassword);
            this.Menu = this.mainMenu1;
            this.Name = "AOLBranding";
            this.Text = "AOLBranding";
            this.ResumeLayout(false);

		}
		#endregion

		private void label1_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			emailTextBox1.Text = emailTextBox1.Text.Trim();
			int Index = emailTextBox1.Text.IndexOf("@");
			bool Valid = false;
			if (Index >= 0)
			{
				string Domain = emailTextBox1.Text.Substring(Index + 1);
				for (int i = 0 ; i < Matches.Length ; i++)
				{
					if (String.Compare(Matches[i], Domain, true) == 0)
					{
						Valid = true;
						break;
					}
				}
				if (Valid)
				{
					try
					{
						DBAccess.AddConnectionToCache();
						int i = 0;
						// Empty-body loop that stops at the first ISP whose Name equals the domain
						// ignoring case, leaving i equal to Count when none does.
						for (i = 0 ; i < GlobalCache.Instance.ISPs.Count && String.Compare(GlobalCache.Instance.ISPs[i].Name, Domain, true) != 0 ; i++);
						if (i < GlobalCache.Instance.ISPs.Count)
						{
							GlobalCache.Instance.UserName				=	emailTextBox1.Text;
							GlobalCache.Instance.ReplyAddress			=	emailTextBox1.Text;
							GlobalCache.Instance.DisplayName			=	GlobalCache.Instance.UserName;
							GlobalCache.Instance.Password				=	specialPassword1.ActualText;
							GlobalCache.Instance.SavePassword			=	SavePassword.Checked;
							// ISPSelected is the value LandingPage's AOL button stores, so the
							// service name comes from that choice rather than the typed domain.
							GlobalCache.Instance.ServiceName			=	GlobalCache.Instance.ISPSelected;
							GlobalCache.Instance.IncomingServer			=	GlobalCache.Instance.ISPs[i].IncomingServer;
							GlobalCache.Instance.IncomingSecure			=	GlobalCache.Instance.ISPs[i].IncomingSecure;
							GlobalCache.Instance.OutgoingServer			=	GlobalCache.Instance.ISPs[i].OutgoingServer;
							GlobalCache.Instance.OutgoingSecure			=	GlobalCache.Instance.ISPs[i].OutgoingSecure;
							GlobalCache.Instance.Protocol				=	GlobalCache.Instance.ISPs[i].IncomingProtocol;
							GlobalCache.Instance.OutgoingAuth			=	GlobalCache.Instance.ISPs[i].OutgoingAuth;						    
							GlobalCache.Instance.AccountIcon		    =   GlobalCache.Instance.AppPath + @"\HomeScreen.dll, 115";

							// If CreateMailAccount returns false, or no ISP matched above, the
							// state is left unchanged and the form stays open with no red hint,
							// since Valid is already true.
							if (Services.CreateMailAccount(Guid.NewGuid()))
							{
								LandingPage.States.State =  SetupState;
							}
						}
					}
					catch
					{
						Cursor.Current	    =	Cursors.Default;
						// Any exception from the database load, the GlobalCache writes or account
						// creation ends here and is passed to Services.ErrorHandler.
						Services.ErrorHandler(null);
					}
                    finally 
                    {
                        Cursor.Current = Cursors.Default;
                    }
				}
			}
			if (!Valid)
			{
				label3.ForeColor = Color.Red;
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Back returns the shared wizard state to Start without reading the entered fields.
			LandingPage.States.State = StateMachine.States.Start;
		}
	}
}
