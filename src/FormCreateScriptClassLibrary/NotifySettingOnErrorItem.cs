/*
 * The NotifySettings.OnError option: it fills in the address the same way as the Always option
 * does.
 */
namespace FormCreateScriptClassLibrary
{
    public class NotifySettingOnErrorItem : NotifySettingItem
    {
        public NotifySettingOnErrorItem(string strText, string strNotifyStatement)
            : base(strText, strNotifyStatement, NotifySettings.OnError)
        {
        }

        public override void ReplaceNotifyMailAddress(string strNotifyMailAddress)
        {
            // If the address is x, each "$notify_email" becomes "x" in double quotes, and the
            // result comes from the untouched copy each time.
            m_strNotifyStatement = m_strNotifyStatementWithPlaceholder.Replace("$notify_email", string.Format("\"{0}\"", strNotifyMailAddress));
        }
    }
}
