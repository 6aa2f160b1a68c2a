namespace LicenseKeyClassLibrary
{
    /// <summary>
    /// ライセンスの種類を表す列挙体です。
    /// </summary>
    public enum LicenseType
    {
        None,       // ライセンス無し
        Free,       // フリー版
        Product,    // 製品版（EX版）
    }
}
