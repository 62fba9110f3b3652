/*
 * Collects the incoming and outgoing server names for a provider set up by hand. Next trims both
 * boxes in place, colours each label red when its box is empty and back to the normal text colour
 * otherwise, and only when both hold text stores them in GlobalCache and sets the state to
 * OtherNon20_2. Back sets the state to Other and stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// The servers of a provider that the ISP database does not know. Next moves on only when
	/// both are filled; the label of an empty one turns red.
	/// </summary>
	public class OtherEmail2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private ImageHeader imageHeader1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox IncomingServer;
		private System.Windows.Forms.TextBox OutgoingServer;

		public OtherEmail2()
		{
			InitializeComponent();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Trimming is written back to the boxes, so a box holding only spaces becomes empty
			// and counts as missing.
			IncomingServer.Text = IncomingServer.Text.Trim();
			OutgoingServer.Text = OutgoingServer.Text.Trim();
			// Each label is set on every press, so a label made red by an earlier press returns to
			// normal once its box is filled.
			label1.ForeColor = IncomingServer.Text == String.Empty ? Color.Red : SystemColors.ControlText;
			label2.ForeColor = OutgoingServer.Text == String.Empty ? Color.Red : SystemColors.ControlText;
			// Both must be filled: with one empty, nothing is stored and the state does not
			// change.
			if (IncomingServer.Text != String.Empty && OutgoingServer.Text != String.Empty)
			{
				GlobalCache.Instance.IncomingServer = IncomingServer.Text;
				GlobalCache.Instance.OutgoingServer = OutgoingServer.Text;
				LandingPage.States.State = StateMachine.States.OtherNon20_2;
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			LandingPage.States.State = StateMachine.States.Other;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherEmail2));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.imageHeader1 = new EmailWizard.ImageHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.IncomingServer = new System.Windows.Forms.TextBox();
            this.OutgoingServer = new System.Windows.Forms.TextBox();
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
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.Text = "Incoming mail server:";
            // 
            // IncomingServer
            // 
            this.IncomingServer.Location = new System.Drawing.Point(15, 65);
            this.IncomingServer.MaxLength = 255;
            this.IncomingServer.Name = "IncomingServer";
            this.IncomingServer.Size = new System.Drawing.Size(148, 22);
            this.IncomingServer.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 20);
            this.label2.Text = "Outgoing (SMTP) server:";
            // 
            // OutgoingServer
            // 
            this.OutgoingServer.Location = new System.Drawing.Point(15, 113);
            this.OutgoingServer.MaxLength = 255;
            this.OutgoingServer.Name = "OutgoingServer";
            this.OutgoingServer.Size = new System.Drawing.Size(148, 22);
            this.OutgoingServer.TabIndex = 1;
            // 
            // OtherEmail2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.IncomingServer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OutgoingServer);
            this.Controls.Add(this.imageHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "OtherEmail2";
            this.Text = "Setup Other E-mail";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
