/*
 * Carries one zoom value, set once by the constructor and read through the Zoom property, with no
 * range check.
 */
using System;

namespace FormExClassLibrary
{
    /// <summary>
    /// MdiChildZoomChanged イベントのデータです。
    /// </summary>
    public class ZoomChangedEventArgs : EventArgs
    {
        private int m_nZoom;

        public ZoomChangedEventArgs(int nZoom)
        {
            m_nZoom = nZoom;
        }

        /// <summary>
        /// ズーム（%）を取得します。
        /// </summary>
        public int Zoom
        {
            get { return m_nZoom; }
        }
    }
}
