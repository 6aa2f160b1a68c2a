namespace FormCreateScriptClassLibrary
{
    /// <summary>
    /// スクリプトが通知メールを送る条件を表す列挙体です。
    /// </summary>
    public enum NotifySettings
    {
        None,       // 通知しない
        Always,     // 常に通知する
        OnError,    // エラーのときだけ通知する
    }
}
