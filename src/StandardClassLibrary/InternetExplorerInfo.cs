using System;
using Microsoft.Win32;

namespace StandardClassLibrary
{
    /// <summary>
    /// インストールされている Internet Explorer の情報です。
    /// </summary>
    public static class InternetExplorerInfo
    {
        /// <summary>
        /// Internet Explorer のバージョンを、レジストリから取得します。
        /// </summary>
        /// <remarks>
        /// IE10 以降は svcVersion に、それより前は Version に記録されています。
        /// キーや値が無いとき（Internet Explorer が無いとき）は null です。
        /// </remarks>
        public static Version Version
        {
            get
            {
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer"))
                {
                    if (registryKey == null)
                    {
                        return null;
                    }

                    string strVersion = (string)(registryKey.GetValue("svcVersion") ?? registryKey.GetValue("Version"));
                    return strVersion == null ? null : new Version(strVersion);
                }
            }
        }
    }
}
