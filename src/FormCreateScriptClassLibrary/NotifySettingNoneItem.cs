/*
 * The NotifySettings.None option: ReplaceNotifyMailAddress does nothing here, so its statement
 * keeps the placeholder as given.
 */
namespace FormCreateScriptClassLibrary
{
    public class NotifySettingNoneItem : NotifySettingItem
    {
        public NotifySettingNoneItem(string strText, string strNotifyStatement)
            : base(strText, strNotifyStatement, NotifySettings.None)
        {
        }

        public override void ReplaceNotifyMailAddress(string strNotifyMailAddress)
        { }
    }
}
