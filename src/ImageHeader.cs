using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EmailWizard
{
    /// <summary>
    /// An control version of a pictureBox
    /// that can be used for header bitmaps
    /// </summary>
    public class ImageHeader : Control
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// passthrough for backgroundImage
        /// added to match feel of compact framework version control
        /// </summary>
        protected Image backgroundImage;
        public ImageHeader():base()
        {
            InitializeComponent();

            // The header is decoration only and never takes focus through the Tab key.
            this.TabStop = false;
        }

        /// <summary>
        /// passthrough for backgroundImage
        /// added to match feel of compact framework version control
        /// </summary>
        public virtual Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        /// <summary>
        /// Paint the Image to the graphics context
        /// </summary>
        /// <param name="e">
        /// Provides information on the graphics context
        /// that the picture should be redrawn into.
        /// </param>
        /// <remarks>
        /// This part is the same in all cases so it is 
        /// done in the base call.  We draw the image to
        /// the far left, so that we avoid the platform
        /// dependant image scaling issue.
        /// </remarks>
        protected override void OnPaint(PaintEventArgs e) 
        {
            try 
            {
                Image bgImage = backgroundImage;
                if(bgImage != null)
                {
                    Rectangle r;
                    SizeF measure = e.Graphics.MeasureString(Text, Font);
                    int x = 0;

                    ImageAttributes at = new ImageAttributes();
                    // Pure white pixels in the header bitmap are drawn transparent, so the
                    // control's background shows through them.
                    at.SetColorKey(Color.White, Color.White);

                    // The image is centred vertically. If it is taller than the control the offset
                    // is clamped to 0, so its top edge is never cut off.
                    int yImage = Height / 2 - bgImage.Height / 2;
                    if(yImage < 0)
                    {
                        yImage = 0;
                    }

                    // The image, a 2 pixel gap and the text are centred as a group only when they
                    // fit. For example, Width 200, text 100 and image 16 give x = 100 - 59 = 41.
                    // Otherwise drawing starts at the left edge.
                    if(measure.Width + bgImage.Width + 2 < Width)
                    {
                        x = (int) (Width/2 - (measure.Width + bgImage.Width + 2)/2);
                    }

                    // A bitmap taller than the control is shrunk while keeping its aspect ratio.
                    // For example, a 40x40 image in a 20 pixel high header becomes 21x20 after the
                    // +1.
                    if(bgImage.Height > Height)
                    {
                        // scale to fit
                        r = new Rectangle(x, yImage, ((Height * bgImage.Width) / bgImage.Height)+1, Height);
                    }
                    else
                    {
                        // center it
                        r = new Rectangle(x, yImage, bgImage.Width+1, bgImage.Height);
                    }
					
                    e.Graphics.DrawImage(backgroundImage, r, 0, 0, backgroundImage.Width+1, backgroundImage.Height, 
                        GraphicsUnit.Pixel, at );

                    using(SolidBrush fore = new SolidBrush(ForeColor))
                    {
                        // The text starts just past the drawn image rectangle and is centred
                        // vertically on the client height.
                        e.Graphics.DrawString( 
                            Text,
                            Font,
                            fore,
                            x + r.Width,
                            (ClientSize.Height - measure.Height)/2
                        );
                    }
                }
            }
            catch
            {
            }

            // This runs even when the custom drawing throws, so Paint handlers still fire.
            base.OnPaint(e);
        }
    }//ImageHeader

   
	/// <summary>
	/// CONNMGR_DESTINATION_INFO
	/// This structure holds information about a destination
	/// </summary>
	public class CONNMGR_DESTINATION_INFO
	{

		public System.Guid	guid;				// the GUID of the destination
		public string	szDescription;		//destinations description  
	}
}//namespace EmailWizard
