namespace EmailWizard 
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Microsoft.WindowsCE.Forms;

	/// <summary>
	/// The Yahoo! Mail sign-in. Only an address at yahoo.com is accepted; its servers come from
	/// the yahoo.com row of the ISP database.
	/// </summary>
	public class PortalBranding : System.Windows.Forms.Form
	{
		private   System.ComponentModel.IContainer 	components		=	null;
		private   MainMenu							mainMenu1;
		private   MenuItem							menuItem1;
		private   MenuItem							menuItem2;
		private   EmailTextBox						emailTextBox1;
		private   Label								label2;
		private   Label								label1;
		private   CheckBox							SavePassword;
		private   ImageHeader						imageHeader1;
		private	  SpecialPassword					specialPassword1;
		private   Label 							label3;
		private   const string						Domain		    =	"yahoo.com";

		public PortalBranding()
		{
			InitializeComponent();
			emailTextBox1.MatchedDomains = new string[]{Domain};
			InputModeEditor.SetInputMode(emailTextBox1, InputMode.AlphaT9);
			InputModeEditor.SetInputMode(specialPassword1, InputMode.AlphaT9);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortalBranding));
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
            this.label1.Text = "Yahoo! ID:";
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
            this.imageHeader1.Text = "Yahoo! Mail";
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
            this.label3.Text = "ex: user@yahoo.com";
            // 
            // PortalBranding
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
            this.Name = "PortalBranding";
            this.Text = "Sign-In";
            this.ResumeLayout(false);
		}
		#endregion

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			emailTextBox1.Text = emailTextBox1.Text.Trim();
			int Index = emailTextBox1.Text.IndexOf("@");
			if (Index < 0 || emailTextBox1.Text.Substring(Index + 1) != Domain)
			{
				label3.ForeColor = Color.Red;
				return;
			}
			DBAccess.AddConnectionToCache();
			int i = 0;
			for (i = 0 ; i < GlobalCache.Instance.ISPs.Count && GlobalCache.Instance.ISPs[i].Name != Domain ; i++);
			if (i < GlobalCache.Instance.ISPs.Count)
			{
				GlobalCache.Instance.UserName				=	emailTextBox1.Text;
				GlobalCache.Instance.ReplyAddress			=	emailTextBox1.Text;
				GlobalCache.Instance.DisplayName			=	GlobalCache.Instance.UserName;
				GlobalCache.Instance.Password				=	specialPassword1.ActualText;
				GlobalCache.Instance.SavePassword			=	SavePassword.Checked;
				GlobalCache.Instance.ServiceName			=	GlobalCache.Instance.ISPSelected;
				GlobalCache.Instance.IncomingServer			=	GlobalCache.Instance.ISPs[i].IncomingServer;
				GlobalCache.Instance.IncomingSecure			=	GlobalCache.Instance.ISPs[i].IncomingSecure;
				GlobalCache.Instance.OutgoingServer			=	GlobalCache.Instance.ISPs[i].OutgoingServer;
				GlobalCache.Instance.OutgoingSecure			=	GlobalCache.Instance.ISPs[i].OutgoingSecure;
				GlobalCache.Instance.Protocol				=	GlobalCache.Instance.ISPs[i].IncomingProtocol;
				GlobalCache.Instance.OutgoingAuth			=	GlobalCache.Instance.ISPs[i].OutgoingAuth;
				GlobalCache.Instance.AccountIcon		    =   GlobalCache.Instance.AppPath + @"\HomeScreen.dll, 115";
				if (Services.CreateMailAccount(Guid.NewGuid()))
				{
					LandingPage.States.State = StateMachine.States.YahooAccess;
				}
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			LandingPage.States.State = StateMachine.States.Start;
		}
	}
}
