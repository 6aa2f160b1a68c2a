/*
 * A PictureBox that shows one bitmap chosen by index from a list of items. Callers fill Items
 * directly. Setting SelectedIndex copies the chosen item's bitmap into Image, and any index that
 * cannot be read clears the image and resets the index to -1. SelectedIndexEx clamps an index into
 * range before going through the same setter. SelectedItem reads the current item back, or null
 * when there is none.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ListPictureBoxClassLibrary
{
	/// <summary>
	/// ListPictureBoxItem
	/// </summary>
	public class ListPictureBoxItem
	{
		#region フィールドの定義
		/// <summary>
		/// Picture
		/// </summary>
		public Bitmap Picture;

		/// <summary>
		/// Tag
		/// </summary>
		public object Tag;

		/// <summary>
		/// Value
		/// </summary>
		public int Value;
		#endregion

		#region 構築

		/// <summary>
		/// ListPictureBoxItem
		/// </summary>
		public ListPictureBoxItem(Bitmap picture, int nValue)
		{
			Picture = picture;
			Value = nValue;
			Tag = null;
		}

		/// <summary>
		/// ListPictureBoxItem
		/// </summary>
		public ListPictureBoxItem() : this(null, 0)
		{
		}
		#endregion
	}

	/// <summary>
	/// ListPictureBox
	/// </summary>
	public class ListPictureBox : PictureBox
	{
		#region フィールドの定義

		/// <summary>
		/// Items
		/// </summary>
		public List<ListPictureBoxItem> Items;

		/// <summary>
		/// m_nSelectedIndex
		/// </summary>
		private int m_nSelectedIndex;
		#endregion

		#region 構築

		/// <summary>
		/// ListPictureBox
		/// </summary>
		public ListPictureBox() : base()
		{
			Items = new List<ListPictureBoxItem>();
			// The field starts at 0, so -1 differs, Items[-1] throws, and the setter's catch sets
			// Image to null and the index to -1.
			SelectedIndex = -1;
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// SelectedIndex
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return m_nSelectedIndex;
			}

			set
			{
				try
				{
					// Setting the current index again does nothing, so the image is not refreshed
					// if that item's bitmap has been replaced.
					if (value != m_nSelectedIndex)
					{
						Image = Items[value].Picture;
						m_nSelectedIndex = value;
					}
				}
				catch (System.Exception)
				{
					Image = null;
					m_nSelectedIndex = -1;
				}
			}
		}
		
		/// <summary>
		/// SelectedIndexEx
		/// </summary>
		public int SelectedIndexEx
		{
			get
			{
				return m_nSelectedIndex;
			}
			
			set
			{
				if (value < 0)
				{
					value = 0;
				}
				
				// Example: with three items, 5 becomes 2 and -4 becomes 0; with an empty list any
				// value becomes -1, which clears the selection.
				if (value >= Items.Count)
				{
					value = Items.Count - 1;
				}
				
				SelectedIndex = value;
			}
		}
		
		/// <summary>
		/// SelectedItem
		/// </summary>
		public ListPictureBoxItem SelectedItem
		{
			get
			{
				ListPictureBoxItem item = null;

				try
				{
					// Yields null when the index is -1 or Items has shrunk below it.
					item = Items[m_nSelectedIndex];
				}
				catch (System.Exception)
				{
					item = null;
				}

				return item;
			}
		}
		#endregion
	}
}
