/*
 * Edits four advanced settings kept in GlobalCache. Each time the form becomes visible it copies
 * the cached values into its check boxes and text box; Next copies them back, with the domain
 * trimmed, before setting the state to OtherAdv_2. Back sets the state to OtherNon20_2 without
 * writing anything, so edits made here are dropped and the controls are refilled from the cache
 * the next time the form shows.
 */
using System;
using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// Advanced settings: outgoing authentication, SSL for incoming and outgoing mail, and the
	/// domain. It shows GlobalCache's values when it opens; Next saves them.
	/// </summary>
	public class OtherAdv1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private ImageHeader imageHeader1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.CheckBox OutgoingAuth;
		private System.Windows.Forms.CheckBox IncomingSecure;
		private System.Windows.Forms.CheckBox OutgoingSecure;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox Domain;

		public OtherAdv1()
		{
			InitializeComponent();
		}

		private void OtherAdv1_VisibleChanged(object sender, System.EventArgs e)
		{
			// VisibleChanged also fires when the form is hidden; loading only on becoming visible
			// fills the controls with the cache's current values each time the page appears.
			if (Visible)
			{
				OutgoingAuth.Checked = GlobalCache.Instance.OutgoingAuth;
				IncomingSecure.Checked = GlobalCache.Instance.IncomingSecure;
				OutgoingSecure.Checked = GlobalCache.Instance.OutgoingSecure;
				Domain.Text = GlobalCache.Instance.Domain;
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			GlobalCache.Instance.OutgoingAuth = OutgoingAuth.Checked;
			GlobalCache.Instance.IncomingSecure = IncomingSecure.Checked;
			GlobalCache.Instance.OutgoingSecure = OutgoingSecure.Checked;
			// Only the stored copy is trimmed: " example.com " is saved as "example.com" while the
			// box keeps its spaces until the next load.
			GlobalCache.Instance.Domain = Domain.Text.Trim();
			// All four values are written to the cache before the state changes.
			LandingPage.States.State = StateMachine.States.OtherAdv_2;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			LandingPage.States.State = StateMachine.States.OtherNon20_2;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherAdv1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.imageHeader1 = new EmailWizard.ImageHeader();
            this.OutgoingAuth = new System.Windows.Forms.CheckBox();
            this.IncomingSecure = new System.Windows.Forms.CheckBox();
            this.OutgoingSecure = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Domain = new System.Windows.Forms.TextBox();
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
            this.imageHeader1.Size = new System.Drawing.Size(170, 37);
            this.imageHeader1.Text = "Other E-mail";
            // 
            // OutgoingAuth
            // 
            this.OutgoingAuth.Location = new System.Drawing.Point(15, 42);
            this.OutgoingAuth.Name = "OutgoingAuth";
            this.OutgoingAuth.Size = new System.Drawing.Size(158, 30);
            this.OutgoingAuth.TabIndex = 0;
            this.OutgoingAuth.Text = "Outgoing server requires authentication";
            // 
            // IncomingSecure
            // 
            this.IncomingSecure.Location = new System.Drawing.Point(15, 74);
            this.IncomingSecure.Name = "IncomingSecure";
            this.IncomingSecure.Size = new System.Drawing.Size(158, 20);
            this.IncomingSecure.TabIndex = 1;
            this.IncomingSecure.Text = "Incoming mail uses SSL";
            // 
            // OutgoingSecure
            // 
            this.OutgoingSecure.Location = new System.Drawing.Point(15, 96);
            this.OutgoingSecure.Name = "OutgoingSecure";
            this.OutgoingSecure.Size = new System.Drawing.Size(158, 20);
            this.OutgoingSecure.TabIndex = 2;
            this.OutgoingSecure.Text = "Outgoing mail uses SSL";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.Text = "Domain:";
            // 
            // Domain
            // 
            this.Domain.Location = new System.Drawing.Point(15, 142);
            this.Domain.MaxLength = 255;
            this.Domain.Name = "Domain";
            this.Domain.Size = new System.Drawing.Size(148, 22);
            this.Domain.TabIndex = 3;
            // 
            // OtherAdv1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.OutgoingAuth);
            this.Controls.Add(this.IncomingSecure);
            this.Controls.Add(this.OutgoingSecure);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Domain);
            this.Controls.Add(this.imageHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "OtherAdv1";
            this.Text = "Setup Other E-mail";
            this.VisibleChanged += new System.EventHandler(this.OtherAdv1_VisibleChanged);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
