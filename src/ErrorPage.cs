/*
 * Shows an error message in a dialog whose Cancel and Retry menu items end it with the matching
 * DialogResult, so the caller can give up or try again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmailWizard
{
	public class ErrorPage : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ErrorLabel = new System.Windows.Forms.Label();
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
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Retry";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ErrorLabel.Location = new System.Drawing.Point(3, 21);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(164, 100);
            this.ErrorLabel.Text = "Unable to setup email account.  Please check your username and password.";
            // 
            // ErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.ErrorLabel);
            this.Menu = this.mainMenu1;
            this.Name = "ErrorPage";
            this.Text = "ErrorPage";
            this.ResumeLayout(false);

		}

		public ErrorPage(string error)
		{
			InitializeComponent();
			// A null message keeps the designer text about username and password.
			if (error != null)
				ErrorLabel.Text = error;
		}

        private void menuItem1_Click(object sender, System.EventArgs e)
		{
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            DialogResult = DialogResult.Cancel;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Retry;
		}

        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label ErrorLabel;
    }
}
