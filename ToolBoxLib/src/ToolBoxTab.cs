using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace ToolBoxLib
{
	public class ToolBoxTab
	{
		private ImageList IList; // Image list associated with this tab
		private string Text; // Caption
		private int imgIndex; // Index of tab charicon in imagelist
		private ArrayList arrItems = new ArrayList(); // List of items in this tab
		private ListView List = new ListView(); // List associated with this tab
		public Button button = new Button(); // Tab charicon

		/// <summary>
		/// Constructor - sets the starters values for necessary fields
		/// </summary>
		public ToolBoxTab()
		{
			// Anchoring on all four sides makes the list stretch with its parent when resized.
			List.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
			List.BackColor = SystemColors.Control;
			// Keeps the selected item highlighted after the list loses focus.
			List.HideSelection = false;
			List.Name = "List";
			List.Size = new Size(200, 384);
			List.TabIndex = 0;
			List.View = View.List;
		}

		/// <summary>
		/// Finds item with matching index and returns it
		/// </summary>
		/// <param name="index">Index of requested item</param>
		/// <returns>ToolBoxItem at specified index</returns>
		public ToolBoxItem GetItem(int index)
		{
			// Rejects negative positions as well as ones past the end, so a count of zero rejects
			// every index. The user sees a message box and the caller gets null rather than an
			// exception, so callers must check for null.
			if(index >= arrItems.Count || index < 0)
			{
				MessageBox.Show("Invalid item index at GetItem:"+index);
				return null;
			}
			// Items are stored untyped, so this cast fails if anything other than a ToolBoxItem
			// was added.
			return (ToolBoxItem)(arrItems[index]);
		}

		/// <summary>
		/// Returns the ToolBoxTab's ListView control
		/// </summary>
		public ListView ListV
		{
			get
			{
				return List;
			}
		}

		/// <summary>
		/// Adds a new ToolBoxItem to this tab
		/// </summary>
		/// <param name="Item">New ToolBoxItem to add</param>
		public void AddItem(ToolBoxItem Item)
		{
			// Duplicates and null are accepted as they are, and each shifts later positions.
			arrItems.Add(Item);			
		}

		/// <summary>
		/// Gets and sets the ToolBoxTab's associated ImageList
		/// </summary>
		public ImageList ImgList
		{
			set
			{
				IList=value;
			}
			get
			{
				return IList;
			}
		}

		/// <summary>
		/// Gets and sets the ToolBoxTab's Caption property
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
		/// Gets and sets the ToolBoxTab's ImgIndex property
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
	}
}
