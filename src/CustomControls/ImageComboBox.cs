using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;


namespace CustomControls
{
	/// <summary>
	/// Summary description for ComboBoxEx.
	/// </summary>
	internal class ImageComboBox : System.Windows.Forms.ComboBox
	{
		#region Private Vars

		private System.Drawing.Brush highlightBrush;

		#endregion

		#region Constructors
		public ImageComboBox()
		{
			this.highlightBrush = System.Drawing.SystemBrushes.Highlight;
			// OwnerDrawFixed is what makes the control raise DrawItem for each row, all at one
			// height. Without it the handler below never runs.
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ImageComboBox_DrawItem);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The control never disposes this brush, so whoever assigns a brush here keeps ownership
		/// of it.
		/// </summary>
		public System.Drawing.Brush HighlightBrush
		{
			get { return highlightBrush; }
			set { highlightBrush = value; }
		}

		#endregion
		#region Events
		/// <summary>
		/// Every entry in Items must be a ComboItemBase or derive from it, or the cast throws. The
		/// type checks are exact, so a subclass of ImageItem draws its text but no image.
		/// </summary>
		private void ImageComboBox_DrawItem ( object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// DrawItem can arrive with index -1 when there is no item to paint. Reading Items[-1]
			// would throw.
			if( e.Index == -1 ) return;

			//Draw background color...
			e.DrawBackground();

			//Set the highlight color if the item is selected...
			if (( e.State & DrawItemState.Selected) != 0)
				e.Graphics.FillRectangle( highlightBrush, e.Bounds );

			//Get the holder of the item, arraylist as collection or on item ???
			ImageComboBox.ComboItemBase o = (ImageComboBox.ComboItemBase)this.Items[e.Index];

			System.Drawing.Rectangle r = e.Bounds;

			//the x position of the text, for the offset
			int x = r.X + 2;
			
			//..if it it's item or collection
			if(o.GetType() == typeof(ImageComboBox.ImageItem))
			{
				//cast it for the image object,
				ImageComboBox.ImageItem i = (ImageComboBox.ImageItem)o;
				
				//check if image is null
				if(i.Image != null)
				{
					//draw the image in center of y axis...
					System.Drawing.Image img = i.Image;
					// Centres the image vertically, with integer division and a 1 px nudge down.
					// For example, a 16 px row and a 12 px image give r.Y + 8 - 6 + 1 = r.Y + 3.
					int y = r.Y + (r.Height/2) - (img.Height/2) +1;				
					e.Graphics.DrawImage( img, x, y, img.Width, img.Height);

					//increment the x position...
					x += img.Width + 2;
				}
			}else if(o.GetType() == typeof(ImageComboBox.ImageCollectionItem))
			{
				//its a collection of image item
				ImageComboBox.ImageCollectionItem ic = (ImageComboBox.ImageCollectionItem)o;
				
				//check if the image item is not null
				if(ic.Images != null)
				{
					//draw the images in the collection...
					for(int i=0;i<ic.Images.Count;i++)
					{
						// Each element must be an Image, or the cast throws. Each image moves x
						// right by its width plus a 2 px gap, so the text starts after the last
						// one.
						System.Drawing.Image img = (System.Drawing.Image)ic.Images[i];
						int y = r.Y + (r.Height/2) - (img.Height/2) +1;				
						e.Graphics.DrawImage( img, x, y, img.Width, img.Height);

						//increment the x position...
						x += img.Width + 2;
					}
				}
					
				
			}
			//get the y position of the text, so that it will be in centre..
			int yAlign = r.Y + (r.Height/2) - (e.Font.Height/2);
			
			//draw the text...
			e.Graphics.DrawString( o.DisplayText /*text*/ , e.Font, new SolidBrush(e.ForeColor), x, yAlign );

			// This is drawn last so the focus outline sits over the text and images rather than
			// under them.
			e.DrawFocusRectangle();
		}
		#endregion

		#region SubClasses
		/// <summary>
		/// Base item for the combo box. ToString returns DisplayText, and DisplayText is the only
		/// text the control draws; SecondaryText is stored but never painted.
		/// </summary>
		public class ComboItemBase
		{
			private string displayText;
			private string secondaryText;

			#region Constructors

			public ComboItemBase()
			{
				displayText = "";
				secondaryText = "";
			}
			/// <summary>
			/// The value passed in replaces the empty default as given, so a null text leaves
			/// DisplayText null.
			/// </summary>
			public ComboItemBase(string text)
			{
				displayText = "";
				secondaryText = "";

				displayText = text;
			}
			#endregion

			#region Properties
			public string DisplayText
			{
				get { return displayText; }
				set { displayText = value; }
			}
			public string SecondaryText
			{
				get { return secondaryText; }
				set { secondaryText = value; }
			}
			#endregion
			public override string ToString()
			{
				return displayText;
			}
		}
		public class ImageItem : ImageComboBox.ComboItemBase
		{
			private System.Drawing.Image image;

			#region Constructors

			public ImageItem()
			{
			}
			public ImageItem(string text) 
			{
				this.DisplayText = text;
			}
				
			public ImageItem(System.Drawing.Image image) 
			{
				this.image = image;
			}
				
			public ImageItem(string text, System.Drawing.Image image) 
			{
				this.DisplayText = text;
				this.image = image;
			}
			public ImageItem(System.Drawing.Image image, string secondaryText) 
			{
				this.image = image;
				this.SecondaryText = secondaryText;
			}
			public ImageItem(string text, System.Drawing.Image image, string secondaryText) 
			{
				this.DisplayText = text;
				this.image = image;
				this.SecondaryText = secondaryText;
			}
			#endregion
			#region Properties
			public System.Drawing.Image Image
			{
				get { return image; }
				set { image = value; }
			}
			#endregion
		}
		/// <summary>
		/// <seealso cref="ImageComboBox.ImageItem"/>
		/// </summary>
		public class ImageCollectionItem : ImageComboBox.ComboItemBase
		{
			/// <summary>
			/// This list may stay null, in which case only the text is drawn. Images are painted in
			/// list order, left to right.
			/// </summary>
			private System.Collections.ArrayList images;

			#region Constructors

			public ImageCollectionItem()
			{
			}
			public ImageCollectionItem(string text) 
			{
				this.DisplayText = text;
			}
			public ImageCollectionItem(System.Collections.ArrayList images) 
			{
				this.images = images;
			}
			
			public ImageCollectionItem(string text, System.Collections.ArrayList images) 
			{
				this.DisplayText = text;
				this.images = images;
			}
			public ImageCollectionItem(System.Collections.ArrayList images, string secondaryText) 
			{
				this.images = images;
				this.SecondaryText = secondaryText;
			}
			public ImageCollectionItem(string text, System.Collections.ArrayList images, string secondaryText) 
			{
				this.DisplayText = text;
				this.images = images;
				this.SecondaryText = secondaryText;

			}
			#endregion
			#region Properties
			public System.Collections.ArrayList Images
			{
				get { return images; }
				set { images = value; }
			}
			#endregion
		}
		#endregion
	}
}
