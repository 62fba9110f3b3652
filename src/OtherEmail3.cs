/*
 * Collects the server type and the displayed account name on one page of the other e-mail setup
 * wizard and stores them in the shared GlobalCache. Done saves the two fields, asks Services to
 * create a mail account and, if that succeeds and the user name has an "@", records the domain
 * part as an ISP in the cached list and through Services.AddISP before moving the state machine to
 * SetupComplete. Advanced saves and moves to the first advanced page. Back moves to the previous
 * page without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Status;

namespace EmailWizard
{
	public class OtherEmail3: System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private ImageHeader imageHeader1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.ComboBox ServerType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox AccountName;

		public OtherEmail3()
		{
			InitializeComponent();
			// Index 0 is "POP3", the first of the two items added in InitializeComponent, so
			// Protocol always gets a server type even if the user never opens the list.
			ServerType.SelectedIndex = 0;
		}

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            // Must run first, because the ISP record built below reads
            // GlobalCache.Instance.Protocol, which is only set from the combo box here.
            SaveSettings();
            if (Services.CreateMailAccount(System.Guid.NewGuid()))
            {
	            int pos = GlobalCache.Instance.UserName.IndexOf("@");
				if (pos >= 0)
				{ 
					string ispname = GlobalCache.Instance.UserName.Substring(pos+1);
					ISP isp = new ISP(ispname,
						GlobalCache.Instance.IncomingServer,
						GlobalCache.Instance.IncomingSecure,
						GlobalCache.Instance.Protocol,
						GlobalCache.Instance.OutgoingServer,
						GlobalCache.Instance.OutgoingSecure,
						"SMTP",
						GlobalCache.Instance.OutgoingAuth);
					// The same values go to the cached list and to Services.AddISP, but in a
					// different argument order: the ISP constructor takes the protocol fourth,
					// AddISP takes it after the outgoing secure flag; the outgoing protocol is
					// fixed to "SMTP" in both.
					GlobalCache.Instance.ISPs.Add(isp);
					Services.AddISP(ispname, 
						GlobalCache.Instance.IncomingServer , 
						GlobalCache.Instance.IncomingSecure , 
						GlobalCache.Instance.OutgoingServer , 
						GlobalCache.Instance.OutgoingSecure , 
						GlobalCache.Instance.Protocol , 
						"SMTP", 
						GlobalCache.Instance.OutgoingAuth);
				}
                
                // Reached only when CreateMailAccount returned true; on false the page stays open
                // with no message.
                LandingPage.States.State = StateMachine.States.SetupComplete;
            }
        }

        /// <summary>
        /// Back does not call this, so values changed here are not kept in the cache when the user
        /// goes back.
        /// </summary>
        private void SaveSettings()
        {
            GlobalCache.Instance.Protocol = ServerType.Text;
            GlobalCache.Instance.ServiceName = AccountName.Text;
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            SaveSettings();
            // Saving before the state change lets the advanced pages read this page's choices from
            // the cache.
            LandingPage.States.State = StateMachine.States.OtherAdv_1;
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            LandingPage.States.State = StateMachine.States.OtherNon20_1;
        }

        private void OtherEmail3_Activated(object sender, System.EventArgs e)
        {
            // Activated fires each time the form comes to the front, so only an empty box is
            // filled; text the user typed survives a trip to the advanced pages and back.
            if (AccountName.Text == String.Empty)
            {
                AccountName.Text = GlobalCache.Instance.ServiceName;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherEmail3));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.imageHeader1 = new EmailWizard.ImageHeader();
            this.ServerType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.AccountName = new System.Windows.Forms.TextBox();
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
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.Text = "Menu";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Done";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Advanced";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // imageHeader1
            // 
            this.imageHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.imageHeader1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageHeader1.BackgroundImage")));
            this.imageHeader1.Font = new System.Drawing.Font("Segoe Condensed", 18F, System.Drawing.FontStyle.Regular);
            this.imageHeader1.Location = new System.Drawing.Point(3, 3);
            this.imageHeader1.Name = "imageHeader1";
            this.imageHeader1.Size = new System.Drawing.Size(170, 37);
            this.imageHeader1.TabIndex = 2;
            this.imageHeader1.Text = "Other E-mail";
            // 
            // ServerType
            // 
            this.ServerType.Items.Add("POP3");
            this.ServerType.Items.Add("IMAP4");
            this.ServerType.Location = new System.Drawing.Point(15, 65);
            this.ServerType.Name = "ServerType";
            this.ServerType.Size = new System.Drawing.Size(148, 22);
            this.ServerType.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.Text = "Server Type:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(148, 20);
            this.label4.Text = "Account Name Displayed:";
            // 
            // AccountName
            // 
            this.AccountName.Location = new System.Drawing.Point(15, 113);
            this.AccountName.MaxLength = 32;
            this.AccountName.Name = "AccountName";
            this.AccountName.Size = new System.Drawing.Size(148, 22);
            this.AccountName.TabIndex = 1;
            // 
            // OtherEmail3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.ServerType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.AccountName);
            this.Controls.Add(this.imageHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "OtherEmail3";
            this.Text = "OtherEmail3";
            this.Activated += new System.EventHandler(this.OtherEmail3_Activated);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
