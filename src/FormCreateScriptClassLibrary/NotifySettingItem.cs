/*
 * Base for a notify-setting choice that holds display text, a NotifySettings tag and a statement.
 * Subclasses rewrite the statement from an unchanged placeholder copy when an address is supplied.
 */
namespace FormCreateScriptClassLibrary
{
    public abstract class NotifySettingItem
    {
        protected string m_strText;
        /// <summary>
        /// The current statement, which matches the placeholder copy until ReplaceNotifyMailAddress
        /// overwrites it.
        /// </summary>
        protected string m_strNotifyStatement;
        /// <summary>
        /// The statement as given, "$notify_email" included, from which each replacement starts.
        /// </summary>
        protected string m_strNotifyStatementWithPlaceholder;
        protected NotifySettings m_NotifySettings;

        public NotifySettingItem(string strText, string strNotifyStatement, NotifySettings notifySettings)
        {
            m_strText = strText;
            m_strNotifyStatement = strNotifyStatement;
            m_strNotifyStatementWithPlaceholder = strNotifyStatement;
            m_NotifySettings = notifySettings;
        }

        public string Text
        {
            get { return m_strText; }
        }

        public string NotifyStatement
        {
            get { return m_strNotifyStatement; }
        }

        public NotifySettings NotifySettings
        {
            get { return m_NotifySettings; }
        }

        /// <summary>
        /// Returns the display text rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return m_strText;
        }

        /// <summary>
        /// Each subclass either rebuilds NotifyStatement from the placeholder copy or leaves it as
        /// given.
        /// </summary>
        public abstract void ReplaceNotifyMailAddress(string strNotifyMailAddress);
    }
}
