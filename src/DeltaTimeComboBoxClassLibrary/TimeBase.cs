/*
 * Lists the allowed ticks-per-quarter-note settings; each member's numeric value is its tick
 * count, from 48 to 960.
 */
namespace DeltaTimeComboBoxClassLibrary
{
    /// <summary>
    /// タイムベース（四分音符あたりのティック数）を表す列挙体です。
    /// <para>値がそのままティック数です（(ushort)timeBase）。</para>
    /// </summary>
    public enum TimeBase
    {
        TimeBase48 = 48,
        TimeBase96 = 96,
        TimeBase120 = 120,
        TimeBase192 = 192,
        TimeBase240 = 240,
        TimeBase384 = 384,
        TimeBase480 = 480,
        TimeBase960 = 960,
    }
}
