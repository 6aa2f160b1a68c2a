/*
 * The NotifySettings.Always option: when given an address, it rebuilds its statement with the
 * quoted address put in for each "$notify_email".
 */
namespace FormCreateScriptClassLibrary
{
    public class NotifySettingAlwaysItem : NotifySettingItem
    {
        public NotifySettingAlwaysItem(string strText, string strNotifyStatement)
            : base(strText, strNotifyStatement, NotifySettings.Always)
        {
        }

        public override void ReplaceNotifyMailAddress(string strNotifyMailAddress)
        {
            // The rebuild always starts from the unchanged copy, so a second call swaps in the new
            // address instead of finding no placeholder left.
            m_strNotifyStatement = m_strNotifyStatementWithPlaceholder.Replace("$notify_email", string.Format("\"{0}\"", strNotifyMailAddress));
        }
    }
}
