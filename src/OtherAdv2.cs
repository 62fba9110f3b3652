/*
 * Lists the phone's connection destinations in a drop-down and keeps GlobalCache.Network equal to
 * the guid of the one chosen. Destinations holds the same entries in the same order as the combo
 * box items, so the selected index indexes it directly. Done hands a new account guid to
 * Services.CreateMailAccount and sets the state to SetupComplete only when that returns true.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EmailWizard
{
	/// <summary>
	/// The network that the account connects through, chosen from the phone's destinations. Done
	/// creates the account.
	/// </summary>
	public class OtherAdv2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private ImageHeader imageHeader1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox Network;
		private ArrayList Destinations;

		public OtherAdv2()
		{
			InitializeComponent();
			// The destination list is read once, when the form is built; destinations added later
			// are not listed.
			Destinations = Connections.GetAllDestinations();
			foreach (CONNMGR_DESTINATION_INFO destination in Destinations)
			{
				Network.Items.Add(destination.szDescription);
			}
		}

		private void Network_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Item i of the combo box was added from Destinations[i], so the index maps straight
			// to its guid.
			GlobalCache.Instance.Network = ((CONNMGR_DESTINATION_INFO)Destinations[Network.SelectedIndex]).guid;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// A new guid is made on each press; if the call returns false, the state is left as it
			// is and the form stays.
			if (Services.CreateMailAccount(Guid.NewGuid()))
			{
				LandingPage.States.State = StateMachine.States.SetupComplete;
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Back only changes the state; the chosen network stays in the cache.
			LandingPage.States.State = StateMachine.States.OtherAdv_1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherAdv2));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.imageHeader1 = new EmailWizard.ImageHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.Network = new System.Windows.Forms.ComboBox();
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
            this.menuItem2.Text = "Done";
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
            this.label1.Text = "Connects to:";
            // 
            // Network
            // 
            this.Network.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Network.Location = new System.Drawing.Point(15, 65);
            this.Network.Name = "Network";
            this.Network.Size = new System.Drawing.Size(148, 22);
            this.Network.TabIndex = 0;
            this.Network.SelectedIndexChanged += new System.EventHandler(this.Network_SelectedIndexChanged);
            // 
            // OtherAdv2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Network);
            this.Controls.Add(this.imageHeader1);
            this.Menu = this.mainMenu1;
            this.Name = "OtherAdv2";
            this.Text = "Setup Other E-mail";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
