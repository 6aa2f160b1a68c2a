// Stand-in for ClickOnce deployment (System.Deployment.Application in System.Deployment.dll of the
// .NET Framework), which Mono's System.Deployment.dll lacks. It behaves as for a program that
// ClickOnce did not install: IsNetworkDeployed is false and CurrentDeployment throws
// InvalidDeploymentException. Only the members the program calls are here.
using System;

namespace System.Deployment.Application
{
    /// <summary>
    /// ClickOnce で配置されたアプリケーションの情報です。
    /// </summary>
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        /// <summary>
        /// ClickOnce で配置されたかどうかです。このプログラムはそうではないので false です。
        /// </summary>
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        /// <summary>
        /// 現在の配置です。ClickOnce で配置されていないので、InvalidDeploymentException になります。
        /// </summary>
        public static ApplicationDeployment CurrentDeployment
        {
            get
            {
                if (!IsNetworkDeployed)
                {
                    throw new InvalidDeploymentException("アプリケーションは ClickOnce で配置されていません。");
                }
                return new ApplicationDeployment();
            }
        }

        /// <summary>
        /// 配置のデータディレクトリです。
        /// </summary>
        public string DataDirectory
        {
            get { return System.Windows.Forms.Application.LocalUserAppDataPath; }
        }

        /// <summary>
        /// 実行中のバージョンです。
        /// </summary>
        public Version CurrentVersion
        {
            get { return new Version(System.Windows.Forms.Application.ProductVersion); }
        }

        /// <summary>
        /// 新しいバージョンがあるかどうかを調べます。
        /// </summary>
        public bool CheckForUpdate()
        {
            return CheckForDetailedUpdate().AvailableVersion > CurrentVersion;
        }

        /// <summary>
        /// 配置元にある最新のバージョンを調べます。配置元が無いので、実行中のバージョンが最新です。
        /// </summary>
        public UpdateCheckInfo CheckForDetailedUpdate()
        {
            return new UpdateCheckInfo(CurrentVersion);
        }

        /// <summary>
        /// 新しいバージョンがあれば更新し、true を返します。配置元が無いので、新しいバージョンは無く、false です。
        /// </summary>
        public bool Update()
        {
            return CheckForUpdate();
        }
    }

    /// <summary>
    /// 更新の確認の結果です。
    /// </summary>
    public class UpdateCheckInfo
    {
        private Version m_AvailableVersion;

        internal UpdateCheckInfo(Version availableVersion)
        {
            m_AvailableVersion = availableVersion;
        }

        /// <summary>
        /// 配置元にある最新のバージョンです。
        /// </summary>
        public Version AvailableVersion
        {
            get { return m_AvailableVersion; }
        }
    }

    /// <summary>
    /// 配置が無いか、壊れているときの例外です。
    /// </summary>
    public class InvalidDeploymentException : Exception
    {
        public InvalidDeploymentException(string strMessage)
            : base(strMessage)
        {
        }
    }
}
