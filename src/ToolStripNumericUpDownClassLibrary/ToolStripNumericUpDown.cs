/*
 * Hosts a NumericUpDown in a tool strip through ToolStripControlHost. It limits the control to -12
 * through 12, starting at 0, and right-aligned at 48 pixels wide. Value reads and writes the
 * hosted control directly.
 */
using System;
using System.Windows.Forms;

namespace ToolStripNumericUpDownClassLibrary
{
    /// <summary>
    /// ツールストリップに置く NumericUpDown です（移調する半音の数）。
    /// </summary>
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        /// <summary>
        /// ToolStripNumericUpDown
        /// </summary>
        public ToolStripNumericUpDown() : base(new NumericUpDown())
        {
            // Minimum is set before Maximum and Value. Each assignment then stays inside the range
            // already in force, starting from the control's default 0 to 100.
            NumericUpDown.Minimum = -12;
            NumericUpDown.Maximum = 12;
            NumericUpDown.Value = 0;
            NumericUpDown.TextAlign = HorizontalAlignment.Right;
            NumericUpDown.Width = 48;
        }

        /// <summary>
        /// ホストしている NumericUpDown
        /// </summary>
        public NumericUpDown NumericUpDown
        {
            get
            {
                // The cast holds because the base constructor was given a NumericUpDown as the
                // hosted Control.
                return (NumericUpDown)Control;
            }
        }

        /// <summary>
        /// ツールストリップに置く大きさは、NumericUpDown の大きさです。
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            // constrainingSize is ignored, so the strip lays the item out at the control's own
            // size.
            return NumericUpDown.Size;
        }

        /// <summary>
        /// 値
        /// </summary>
        public decimal Value
        {
            get
            {
                return NumericUpDown.Value;
            }
            set
            {
                // NumericUpDown rejects values outside -12 to 12 with ArgumentOutOfRangeException.
                NumericUpDown.Value = value;
            }
        }
    }
}
