/*
 * Handles the "Other E-mail" step: it takes a full e-mail address and password, looks the
 * address's domain up in the ISP list, and either creates the account from that ISP's stored
 * settings or sends the wizard on to OtherNon20_1. The constructor loads the ISP list through
 * DBAccess and offers every domain except yahoo.com, aol.com and aim.com as text box hints. The
 * entered fields are written into GlobalCache.Instance before the lookup, so later steps find them
 * there whichever way the lookup goes.
 */
namespace EmailWizard 
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Microsoft.WindowsMobile.Configuration;
	using Microsoft.WindowsMobile.PocketOutlook;
	using Microsoft.WindowsCE.Forms;
	public class OtherEmails : System.Windows.Forms.Form
	{
		#region Variables
		private System.ComponentModel.IContainer components = null;
		private MainMenu							mainMenu1;
		private ImageHeader							imageHeader1;
		private MenuItem							menuItem1;
		private MenuItem							menuItem2;
		private SpecialPassword					    specialPassword1;
		private EmailTextBox						emailTextBox1;
		private Label								label2;
		private Label								label1;
		private CheckBox							SavePassword;
		#endregion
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherEmails));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.imageHeader1 = new EmailWizard.ImageHeader();
            this.specialPassword1 = new EmailWizard.SpecialPassword();
            this.emailTextBox1 = new EmailWizard.EmailTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SavePassword = new System.Windows.Forms.CheckBox();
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
            // imageHeader1
            // 
            this.imageHeader1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.imageHeader1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageHeader1.BackgroundImage")));
            this.imageHeader1.Font = new System.Drawing.Font("Segoe Condensed", 18F, System.Drawing.FontStyle.Regular);
            this.imageHeader1.Location = new System.Drawing.Point(3, 3);
            this.imageHeader1.Name = "imageHeader1";
            this.imageHeader1.Size = new System.Drawing.Size(214, 35);
            this.imageHeader1.TabIndex = 3;
            this.imageHeader1.Text = "Other E-mail";
            // 
            // specialPassword1
            // 
            this.specialPassword1.Location = new System.Drawing.Point(14, 97);
            this.specialPassword1.MaxLength = 255;
            this.specialPassword1.Name = "specialPassword1";
            this.specialPassword1.Size = new System.Drawing.Size(145, 20);
            this.specialPassword1.TabIndex = 1;
            // 
            // emailTextBox1
            // 
            this.emailTextBox1.EnableDomainNameHints = true;
            this.emailTextBox1.Location = new System.Drawing.Point(14, 58);
            this.emailTextBox1.MaxLength = 255;
            this.emailTextBox1.Name = "emailTextBox1";
            this.emailTextBox1.Size = new System.Drawing.Size(145, 20);
            this.emailTextBox1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 16);
            this.label2.Text = "Password:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 16);
            this.label1.Text = "E-mail address:";
            // 
            // SavePassword
            // 
            this.SavePassword.Checked = true;
            this.SavePassword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SavePassword.Location = new System.Drawing.Point(16, 116);
            this.SavePassword.Name = "SavePassword";
            this.SavePassword.Size = new System.Drawing.Size(109, 20);
            this.SavePassword.TabIndex = 2;
            this.SavePassword.Text = "Save Password";
            // 
            // OtherEmails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(220, 136);
            this.Controls.Add(this.specialPassword1);
            this.Controls.Add(this.emailTextBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SavePassword);
            this.Controls.Add(this.imageHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "OtherEmails";
            this.Text = "OtherEmails";
            this.ResumeLayout(false);

		}
		#endregion

		public OtherEmails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DBAccess.AddConnectionToCache();
			int Count	= 0;
			// Sized for exactly three excluded names: with 10 ISPs including yahoo.com, aol.com
			// and aim.com, the array has 7 slots and the loop fills all 7.
			string[] Domains	=	new string[GlobalCache.Instance.ISPs.Count - 3];
			for (int i = 0 ; i < GlobalCache.Instance.ISPs.Count ; i++)
			{
				// This exclusion test is case-sensitive, unlike the ignore-case lookup in
				// menuItem2_Click.
				if (GlobalCache.Instance.ISPs[i].Name!="yahoo.com" && GlobalCache.Instance.ISPs[i].Name!="aol.com" && GlobalCache.Instance.ISPs[i].Name!="aim.com")
				{
					Domains[Count++] = GlobalCache.Instance.ISPs[i].Name;
				}
			}
			emailTextBox1.MatchedDomains = Domains;
			InputModeEditor.SetInputMode(emailTextBox1, InputMode.AlphaT9);
			InputModeEditor.SetInputMode(specialPassword1, InputMode.AlphaT9);
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Go to the next step of the installation wizard
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			emailTextBox1.Text       = emailTextBox1.Text.Trim();
			int Index = emailTextBox1.Text.IndexOf("@");
			string Domain = "";
			if (Index >= 0)
			{
				Domain = emailTextBox1.Text.Substring(Index + 1);
			}
			// Set from the typed domain first and replaced below by the matched ISP's Name when a
			// match is found.
			GlobalCache.Instance.ServiceName		=	Domain;
			GlobalCache.Instance.UserName			=	emailTextBox1.Text;
			GlobalCache.Instance.Password			=	specialPassword1.ActualText;
			GlobalCache.Instance.SavePassword		=	SavePassword.Checked;
			GlobalCache.Instance.DisplayName		=	emailTextBox1.Text;
			GlobalCache.Instance.AccountIcon		=   "";
			GlobalCache.Instance.ReplyAddress       =   emailTextBox1.Text;
			// Because the lookup walks the full ISP list, addresses at yahoo.com, aol.com or
			// aim.com match here even though they are left out of the hints.
			int i = 0;
			// The domain is matched against the ISP names ignoring case. An unknown domain goes
			// to OtherNon20_1.
			for (i = 0 ; i < GlobalCache.Instance.ISPs.Count && String.Compare(Domain, GlobalCache.Instance.ISPs[i].Name, true) != 0 ; i++);
			if (i < GlobalCache.Instance.ISPs.Count)
			{
				GlobalCache.Instance.ServiceName			=	GlobalCache.Instance.ISPs[i].Name;
				GlobalCache.Instance.IncomingServer			=	GlobalCache.Instance.ISPs[i].IncomingServer;
				GlobalCache.Instance.IncomingSecure			=	GlobalCache.Instance.ISPs[i].IncomingSecure;
				GlobalCache.Instance.OutgoingServer			=	GlobalCache.Instance.ISPs[i].OutgoingServer;
				GlobalCache.Instance.OutgoingSecure			=	GlobalCache.Instance.ISPs[i].OutgoingSecure;
				GlobalCache.Instance.Protocol				=	GlobalCache.Instance.ISPs[i].IncomingProtocol;
				GlobalCache.Instance.OutgoingAuth			=	GlobalCache.Instance.ISPs[i].OutgoingAuth;
				// If CreateMailAccount returns false the state is left as it was and the form
				// stays open.
				if (Services.CreateMailAccount(Guid.NewGuid()))
				{
					LandingPage.States.State = StateMachine.States.SetupComplete;
				}
			}
			else
			{
				LandingPage.States.State = StateMachine.States.OtherNon20_1;
			}
		}
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Exit the screen
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Back returns to the Start screen; values already written to GlobalCache by an
			// earlier Next are not cleared here.
			LandingPage.States.State = StateMachine.States.Start;
		}
	}
}
