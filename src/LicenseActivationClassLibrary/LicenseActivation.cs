/*
 * Wraps LicenseKey in two static entry points for checking the license. The silent overload loads
 * and verifies the stored key file and reports whether it is activated and whether it is a free
 * version. Any exception makes it report not activated and free. The interactive overload first
 * runs the same silent check. Unless that check yields a product license, it hands the same
 * LicenseKey instance to the activation dialog and reads the result back from that instance
 * afterwards.
 */
using System;
using System.Windows.Forms;
using LicenseKeyClassLibrary;
using FormLicenseActivationClassLibrary;
using UserExceptionClassLibrary;

namespace LicenseActivationClassLibrary
{
    /// <summary>
    /// LicenseActivation
    /// </summary>
    public class LicenseActivation
    {
        #region アクティベーション
        /// <summary>
        /// Activate
        /// </summary>
        /// <param name="fFreeVersion">ライセンスキーを指定していない状態から、アクティベーションを行ったとき、無料版であるか?</param>
        /// <returns></returns>
        public static bool Activate(out bool fFreeVersion)
        {
            bool fResult = false;
            fFreeVersion = true;

            try
            {
                LicenseKey licenseKey = new LicenseKey();
                licenseKey.Activate();
                fResult = licenseKey.IsActivated;
                fFreeVersion = licenseKey.IsFreeVersion;
            }
            catch (System.Exception)
            {
                fResult = false;
                fFreeVersion = true;
            }

            return fResult;
        }

        /// <summary>
        /// Activate
        /// </summary>
        public static bool Activate(IWin32Window owner)
        {
            bool fResult = false;

            FormLicenseActivation formLicenseActivation = null;

            try
            {
                LicenseKey licenseKey = new LicenseKey();
                // The dialog opens when the key file cannot be loaded or verified, and also when
                // it verifies but the license type is not Product.
                if (!licenseKey.Activate() || !licenseKey.IsProductVersion)
                {
                    formLicenseActivation = new FormLicenseActivation();
                    
                    formLicenseActivation.LicenseKey = licenseKey;

                    formLicenseActivation.ShowInTaskbar = false;
                    formLicenseActivation.StartPosition = FormStartPosition.CenterParent;

                    // Cancel becomes a UserException, so the catch returns false and finally still
                    // disposes the form; exceptions of any other type are not caught here and
                    // propagate after the form is disposed.
                    if (formLicenseActivation.ShowDialog(owner) == DialogResult.Cancel)
                    {
                        throw new UserException(-1);
                    }

                    // Read from the same instance the dialog received, so whatever the dialog did
                    // to it decides the result.
                    fResult = licenseKey.IsActivated;
                }
            }
            catch (UserException)
            {
                fResult = false;
            }
            finally
            {
                if (formLicenseActivation != null)
                {
                    formLicenseActivation.Dispose();
                    formLicenseActivation = null;
                }
            }

            return fResult;
        }
        #endregion
    }
}
