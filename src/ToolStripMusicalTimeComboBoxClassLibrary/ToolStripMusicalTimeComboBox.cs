/*
 * A drop-down list holding one ItemObject per MusicalTime value, in the order Enum.GetValues
 * returns them. Each item shows the value's label from LabeledEnumAttribute.GetLabel and keeps the
 * value itself in Tag.
 */
using System;
using System.Windows.Forms;
using AccompClassLibrary;
using ItemObjectClassLibrary;
using LabeledEnumAttributeClassLibrary;

namespace ToolStripMusicalTimeComboBoxClassLibrary
{
    /// <summary>
    /// アレンジの拍子を選ぶ、ツールストリップのコンボボックスです。
    /// ArrangeForm の拍子コンボボックスと同じ順に、MusicalTime の各値をそのラベルで並べます。
    /// </summary>
    public class ToolStripMusicalTimeComboBox : ToolStripComboBox
    {
        /// <summary>
        /// ToolStripMusicalTimeComboBox
        /// </summary>
        public ToolStripMusicalTimeComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (MusicalTime musicalTime in Enum.GetValues(typeof(MusicalTime)))
            {
                Items.Add(new ItemObject(LabeledEnumAttribute.GetLabel(musicalTime), musicalTime));
            }
            // Index 0 is the lowest MusicalTime value, because Enum.GetValues sorts by underlying
            // value.
            SelectedIndex = 0;
        }

        /// <summary>
        /// 選ばれている拍子
        /// </summary>
        public MusicalTime MusicalTime
        {
            get
            {
                // Read-only: the selection changes only through the user or the base combo box
                // members. No selection makes this throw NullReferenceException.
                return (MusicalTime)((ItemObject)SelectedItem).Tag;
            }
        }
    }
}
