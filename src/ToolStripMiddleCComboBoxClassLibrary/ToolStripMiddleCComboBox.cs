/*
 * A drop-down list with one ItemObject per MiddleC value, showing the value's name with the value
 * kept in Tag. The MiddleC property reads the Tag of the selected item and selects a value by a
 * linear search. The constructor starts on C4.
 */
using System;
using System.Windows.Forms;
using MiddleCComboBoxClassLibrary;
using ItemObjectClassLibrary;

namespace ToolStripMiddleCComboBoxClassLibrary
{
    /// <summary>
    /// 中央のド（MIDI ノート 60）の呼び方（C3、C4、C5）を選ぶ、ツールストリップのコンボボックスです。
    /// </summary>
    public class ToolStripMiddleCComboBox : ToolStripComboBox
    {
        /// <summary>
        /// ToolStripMiddleCComboBox
        /// </summary>
        public ToolStripMiddleCComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (MiddleC middleC in Enum.GetValues(typeof(MiddleC)))
            {
                Items.Add(new ItemObject(middleC.ToString(), middleC));
            }
            MiddleC = MiddleC.C4;
        }

        /// <summary>
        /// 選ばれている中央のド
        /// </summary>
        public MiddleC MiddleC
        {
            get
            {
                // If nothing is selected, SelectedItem is null and reading Tag throws
                // NullReferenceException.
                return (MiddleC)((ItemObject)SelectedItem).Tag;
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // The first match wins. A value with no matching item leaves the previous
                    // selection as it was.
                    if ((MiddleC)((ItemObject)Items[i]).Tag == value)
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }
    }
}
