/*
 * Holds one license state and decides it from a key file kept next to the application or in its
 * ClickOnce data directory. Activate() reads the file, which holds a length-prefixed IV, key and
 * ciphertext in that order. It decrypts the license key through the Rijndael wrapper, normalizes
 * it, hashes it with SHA-256 and looks the hash up among the lines of an embedded manifest
 * resource. A match is the only shown step that changes the license type, raising it from the
 * constructor's Free to Product. SaveLicenseKeyFile writes the layout that LoadLicenseKeyFile
 * reads.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Deployment.Application;
using System.Reflection;
using StandardClassLibrary;
using UserExceptionClassLibrary;
using HashClassLibrary;
using RijndaelClassLibrary;

namespace LicenseKeyClassLibrary
{
	/// <summary>
	/// LicenseKey クラス
	/// </summary>
	public class LicenseKey
	{
		#region フィールドの定義
		/// <summary>
		/// m_LicenseType
		/// </summary>
		private LicenseType m_LicenseType;
		#endregion

		#region 構築
		/// <summary>
		/// LicenseKey
		/// </summary>
		public LicenseKey()
		{
			m_LicenseType = LicenseType.Free;
		}
		#endregion
		
		#region プロパティ

		/// <summary>
		/// LicenseKeyFile
		/// </summary>
		public static string FileName
		{
			get
			{
				// Example: an executable App.exe run from its folder gives App.lic in that folder;
				// under ClickOnce network deployment the same name is placed in the deployment's
				// data directory instead.
				return Path.Combine((ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory : Application.StartupPath), Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lic");
			}
		}
		#endregion

		#region ライセンスファイル操作
		/// <summary>
		/// LoadLicenseKeyFile
		/// </summary>
		private int LoadLicenseKeyFile(out string strLicenseKey)
		{
			int nResult = 1;
			strLicenseKey = string.Empty;
			
			FileStream fileStream = null;
			BinaryReader binaryReader = null;
		
			try
			{
				fileStream = File.OpenRead(FileName);
				binaryReader = new BinaryReader(fileStream);
				
				Rijndael rijndael = new Rijndael();

				int nLength;
				// Each block is an Int32 byte count followed by that many bytes, read in the order
				// IV, key, ciphertext, which is the order SaveLicenseKeyFile writes them.
				nLength = binaryReader.ReadInt32();
				rijndael.IV = (byte[])binaryReader.ReadBytes(nLength);
				
				nLength = binaryReader.ReadInt32();
				rijndael.Key = (byte[])binaryReader.ReadBytes(nLength);

				nLength = binaryReader.ReadInt32();
				rijndael.Encrypted = (byte[])binaryReader.ReadBytes(nLength);
				
				rijndael.Decrypt();
				// The out value is assigned only here, so it stays empty when any earlier step
				// fails.
				strLicenseKey = rijndael.Original;
			}
			catch (System.Exception)
			{
				// Any failure, such as a missing file or a short read, is reported as -1; success
				// is 1.
				nResult = -1;
			}
			finally
			{
				if (binaryReader != null)
				{
					binaryReader.Close();
					binaryReader = null;
				}

				if (fileStream != null)
				{
					fileStream.Close();
					fileStream.Dispose();
					fileStream = null;
				}
			}
			
			return nResult;
		}

		/// <summary>
		/// ContainsInHashForProductVersion
		/// </summary>
		private bool ContainsInHashForProductVersion(string strTargetHash)
		{
			bool fEqual = false;
			Stream stream = null;
			StreamReader streamReader = null;

			try
			{
				// If the resource is absent the stream is null, the StreamReader constructor
				// throws, and the catch reports no match.
				stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Project.HashForProductVersion.txt");
				streamReader = new StreamReader(stream);
				
				string strLine;
				while ((strLine = streamReader.ReadLine()) != null)
				{
					// A line must equal the hash exactly, compared ordinally and case-sensitively;
					// the first match ends the scan.
					if (strLine.Equals(strTargetHash))
					{
						// This side effect is what makes IsProductVersion true; with no match the
						// license type is left as it was.
						m_LicenseType = LicenseType.Product;
						fEqual = true;
						break;
					}
				}
			}
			catch (System.Exception)
			{
				fEqual = false;
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
					streamReader.Dispose();
					streamReader = null;
				}

				if (stream != null)
				{
					stream.Close();
					stream.Dispose();
					stream = null;
				}
			}
			
			return fEqual;
		}

		/// <summary>
		/// SaveLicenseKeyFile
		/// </summary>
		public int SaveLicenseKeyFile(string strLicenseKey)
		{
			int nResult = 1;
			
			FileStream fileStream = null;
			BinaryWriter binaryWriter = null;
			
			try
			{
				// An empty key is refused with -1 before the file is opened, so an existing
				// license file is left untouched.
				if (strLicenseKey == string.Empty)
				{
					throw new UserException(-1);
				}
				
				Rijndael rijndael = new Rijndael();;
				
				rijndael.Original = strLicenseKey;
				// A fresh IV and key are generated on every save, and both go into the file so the
				// loader can decrypt it without any other input.
				rijndael.GenerateIV();
				rijndael.GenerateKey();
				rijndael.Encrypt();
				
				// File.Create replaces an existing license file, and it runs only after encryption
				// has succeeded.
				fileStream = File.Create(FileName);
				binaryWriter = new BinaryWriter(fileStream);
				
				binaryWriter.Write(rijndael.IV.Length);
				binaryWriter.Write(rijndael.IV);
				
				binaryWriter.Write(rijndael.Key.Length);
				binaryWriter.Write(rijndael.Key);
				
				binaryWriter.Write(rijndael.Encrypted.Length);
				binaryWriter.Write(rijndael.Encrypted);
			}
			catch (System.Exception)
			{
				nResult = -1;
			}
			finally
			{
				if (binaryWriter != null)
				{
					binaryWriter.Close();
					binaryWriter = null;
				}

				if (fileStream != null)
				{
					fileStream.Close();
					fileStream.Dispose();
					fileStream = null;
				}
			}
			
			return nResult;
		}

		/// <summary>
		/// Activate
		/// </summary>
		public bool Activate()
		{
			bool fResult = true;
			
			try
			{
				string strLicenseKey;
				// A load failure or a hash that is not found both end in false, and neither
				// changes the license type.
				if (LoadLicenseKeyFile(out strLicenseKey) < 0)
				{
					throw new UserException(-1);
				}
				
				if (!Activate(strLicenseKey))
				{
					throw new UserException(-2);
				}
			}
			catch (System.Exception)
			{
				fResult = false;
			}
			finally
			{
			}
			
			return fResult;
		}
		
		/// <summary>
		/// Activate
		/// </summary>
		public bool Activate(string strLicenseKey)
		{
			return Activate(strLicenseKey, false);
		}
		
		/// <summary>
		/// Activate
		/// </summary>
		public bool Activate(string strLicenseKey, bool fProductVersionOnly)
		{
			// Trims ASCII spaces, full-width ideographic spaces and tabs from both ends, then
			// removes every hyphen before hashing; interior spaces stay. Example: "
			// ABCD-1234-EF\t" becomes "ABCD1234EF". A null key throws here, which the
			// parameterless Activate catches.
			string strTargetHash = Hash.SHA256(strLicenseKey.Trim(new char[] {' ', '　', '\t'}).Replace("-", string.Empty));
			return ContainsInHashForProductVersion(strTargetHash);
		}
		#endregion
		
		#region 情報
		/// <summary>
		/// IsActivated
		/// </summary>
		public bool IsActivated
		{
			get
			{
				// True for every license type except None; IsNoneLicense below is its negation.
				return m_LicenseType != LicenseType.None;
			}
		}

		/// <summary>
		/// IsNoneLicense
		/// </summary>
		public bool IsNoneLicense
		{
			get
			{
				return m_LicenseType == LicenseType.None;
			}
		}

		/// <summary>
		/// IsFreeVersion
		/// </summary>
		public bool IsFreeVersion
		{
			get
			{
				return m_LicenseType == LicenseType.Free;
			}
		}

		/// <summary>
		/// IsProductVersion
		/// </summary>
		public bool IsProductVersion
		{
			get
			{
				return m_LicenseType == LicenseType.Product;
			}
		}
		
		/// <summary>
		/// LicenseType
		/// </summary>
		public LicenseType LicenseType
		{
			get
			{
				return m_LicenseType;
			}
		}
		#endregion		
	}
}
