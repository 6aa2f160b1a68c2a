/*
 * A drop-down list of every TimeBase value. Each item's text is the member's integer value rather
 * than its name, and the value is kept in the ItemObject's Tag. The TimeBase property reads the
 * selected Tag and selects a value by linear search.
 */
using System;
using System.Windows.Forms;
using DeltaTimeComboBoxClassLibrary;
using ItemObjectClassLibrary;

namespace ToolStripTimeBaseComboBoxClassLibrary
{
    /// <summary>
    /// タイムベース（四分音符あたりのティック数）を選ぶ、ツールストリップのコンボボックスです。
    /// </summary>
    public class ToolStripTimeBaseComboBox : ToolStripComboBox
    {
        /// <summary>
        /// ToolStripTimeBaseComboBox
        /// </summary>
        public ToolStripTimeBaseComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // TimeBase の各値を、その数値で並べる。
            foreach (TimeBase timeBase in Enum.GetValues(typeof(TimeBase)))
            {
                Items.Add(new ItemObject(((int)timeBase).ToString(), timeBase));
            }
            // Runs after the items are added. Before that the search would find no match, and
            // nothing would be selected.
            TimeBase = TimeBase.TimeBase480;
        }

        /// <summary>
        /// 選ばれているタイムベース
        /// </summary>
        public TimeBase TimeBase
        {
            get
            {
                // With no selection, SelectedItem is null and this throws NullReferenceException.
                return (TimeBase)((ItemObject)SelectedItem).Tag;
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // A value missing from the list leaves the current selection unchanged.
                    if ((TimeBase)((ItemObject)Items[i]).Tag == value)
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }
    }
}
