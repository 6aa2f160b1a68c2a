/*
 * Names the two time signatures, each tagged with a display label.
 */
using LabeledEnumAttributeClassLibrary;

namespace AccompClassLibrary
{
    /// <summary>
    /// 拍子を表す列挙体です。
    /// </summary>
    public enum MusicalTime
    {
        [LabeledEnum("三拍子")]
        TripleTime,			//三拍子

        /// <summary>
        /// Duple and quadruple time share this one member.
        /// </summary>
        [LabeledEnum("二拍子/四拍子")]
        QuadrupleTime,		//二拍子/四拍子

    }
}
