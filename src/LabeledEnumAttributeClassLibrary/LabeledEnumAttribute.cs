/*
 * Attaches a display label to enum members and reads it back by reflection: GetLabel looks up the
 * field named by the value's ToString text and returns the attached label, or that text itself if
 * there is no label.
 */
using System;
using System.Reflection;

namespace LabeledEnumAttributeClassLibrary
{
    /// <summary>
    /// 列挙体のメンバーに、画面に表示するラベルを付ける属性です。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LabeledEnumAttribute : Attribute
    {
        #region フィールドの定義
        /// <summary>
        /// ラベル
        /// </summary>
        private string m_strLabel;
        #endregion

        #region 構築
        /// <summary>
        /// LabeledEnumAttribute を構築します。
        /// </summary>
        /// <param name="strLabel">ラベル</param>
        public LabeledEnumAttribute(string strLabel)
        {
            m_strLabel = strLabel;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ラベルを取得します。
        /// </summary>
        public string Label
        {
            get { return m_strLabel; }
        }
        #endregion

        #region ラベルの取得
        /// <summary>
        /// 列挙体のメンバーのラベルを取得します。
        /// </summary>
        /// <param name="value">列挙体のメンバー</param>
        /// <returns>ラベル（属性が無いメンバーや、メンバーに無い値なら ToString の文字列）</returns>
        public static string GetLabel(Enum value)
        {
            // ToString yields the member name, so this finds the matching field; an undefined
            // value such as 7 prints as "7", which names no field, so the result is null.
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            if (fieldInfo != null)
            {
                // Returns null when the member carries no such attribute.
                LabeledEnumAttribute labeledEnumAttribute = (LabeledEnumAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(LabeledEnumAttribute));
                if (labeledEnumAttribute != null)
                {
                    return labeledEnumAttribute.Label;
                }
            }

            // Fallback for unlabeled members and undefined values.
            return value.ToString();
        }
        #endregion
    }
}
