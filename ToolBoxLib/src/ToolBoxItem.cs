using System;

namespace ToolBoxLib
{
	public class ToolBoxItem
	{
		private string Text; // Caption
		private int imgIndex; // Index of item icon in the tab's imagelist
		private object data; // What the item stands for, such as a stored ID

		/// <summary>
		/// Constructor - sets the item's caption, icon and data
		/// </summary>
		public ToolBoxItem(string caption, int index, object itemData)
		{
			Text = caption;
			imgIndex = index;
			data = itemData;
		}

		/// <summary>
		/// Gets and sets the ToolBoxItem's Caption property
		/// </summary>
		public string Caption
		{
			set
			{
				Text=value;
			}
			get
			{
				return Text;
			}
		}

		/// <summary>
		/// Gets and sets the ToolBoxItem's ImgIndex property
		/// </summary>
		public int ImgIndex
		{
			set
			{
				imgIndex=value;
			}
			get
			{
				return imgIndex;
			}
		}

		/// <summary>
		/// Gets and sets the ToolBoxItem's Data property
		/// </summary>
		public object Data
		{
			set
			{
				data=value;
			}
			get
			{
				return data;
			}
		}
	}
}
