/*
 * Fills the list with one label per MusicalTime value. Enum.GetValues returns the values sorted by
 * value, so item indexes follow that order.
 */
using System;
using System.Windows.Forms;
using AccompClassLibrary;
using LabeledEnumAttributeClassLibrary;

namespace MusicalTimeComboBoxClassLibrary
{
    /// <summary>
    /// 拍子（MusicalTime）を、そのラベルで列挙の順に並べるコンボボックスです。
    /// 項目のインデックスは MusicalTime の値の順と一致します。
    /// </summary>
    public class MusicalTimeComboBox : ComboBox
    {
        public MusicalTimeComboBox()
        {
            foreach (MusicalTime musicalTime in Enum.GetValues(typeof(MusicalTime)))
            {
                Items.Add(LabeledEnumAttribute.GetLabel(musicalTime));
            }
        }
    }
}
