using System;

namespace UpdateExceptionClassLibrary
{
    /// <summary>
    /// アップデートできないとき（ClickOnce で配置されていないとき）に投げる例外です。
    /// </summary>
    public class UpdateException : Exception
    {
        /// <summary>
        /// UpdateException
        /// </summary>
        public UpdateException() : base("このアプリケーションは、アップデートできません。")
        {
        }
    }
}
