using System;
using System.Collections.Generic;
using System.Text;
using Braroren.Open.Server.DAL.DALInterfaces;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using log4net;

namespace Braroren.Open.Server.DAL.DALActivationParametersAccessor
{
	/// <summary>
	/// Class to access to the Registry
	/// </summary>
	public class DALActivationParametersAccessor : IDALActivationParameters
	{
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.DAL");

		private static readonly string m_activationParametersRegKeyName = @"Software\braroren\domovea";

		/// <summary>
		/// 'P' + 19 characters + 4 uppercase hex CRC digits = 24 characters; the alphabet leaves
		/// out I, O, 0 and 1.
		/// </summary>
		private static readonly Regex m_serialNumberValidationExpression = new Regex(@"^P[ABCDEFGHJKLMNPQRSTUVWXYZ23456789]{19}[0-9A-F]{4}$");

		/// <summary>
		/// 20 characters + 4 uppercase hex CRC digits = 24 characters.
		/// </summary>
		private static readonly Regex m_PasswordValidationExpression = new Regex(@"^[ABCDEFGHJKLMNPQRSTUVWXYZ23456789]{20}[0-9A-F]{4}$");

		private static readonly string ACTIVATION_CODE = "ActivationCode";

		private static readonly string SERIAL = "SERIAL";

		private static readonly string VPN_ACTIVATED = "VPNActivated";

		// We use the CryptProtectData and CryptUnprotectData function to store secret data in the Windows Encrypted Store.

		// Flags of CryptProtectData / CryptUnprotectData
		[System.Flags]
		private enum CRYPTPROTECT : uint
		{
			/// <summary>
			/// Only CRYPTPROTECT_UI_FORBIDDEN is passed below. Without CRYPTPROTECT_LOCAL_MACHINE,
			/// DPAPI ties the blob to the account that created it, so it can only be decrypted
			/// under that same account.
			/// </summary>
			CRYPTPROTECT_UI_FORBIDDEN = 0x1,
			CRYPTPROTECT_LOCAL_MACHINE = 0x4,
			CRYPTPROTECT_NO_RECOVERY = 0x20,
			CRYPTPROTECT_SYSTEM = 0x20000000
		}

		private const string cryptLibrary = "crypt32";

		/// <summary>
		/// Event indicating that the Activation Key has changed
		/// </summary>
		public event ActivationParametersChangedEventHandler ActivationParametersChanged;
		/// <summary>
		/// The layout must match the native DATA_BLOB: byte count first, then the pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct DATA_BLOB
		{
			public uint cbData;
			public IntPtr pbData;
		}

		/// <summary>
		/// SetLastError = true is what makes Marshal.GetLastWin32Error meaningful after a failed
		/// call.
		/// </summary>
		[DllImport(cryptLibrary, SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern int CryptProtectData(
			ref DATA_BLOB pDataIn,
			string szDataDescr,
			ref DATA_BLOB pOptionalEntropy,
			IntPtr pvReserved,
			IntPtr pPromptStruct,
			CRYPTPROTECT dwFlags,
			ref DATA_BLOB pDataOut
		);

		[DllImport(cryptLibrary, CharSet = CharSet.Unicode)]
		private static extern int CryptUnprotectData(
			ref DATA_BLOB pDataIn,
			string ppszDataDescr,
			ref DATA_BLOB pOptionalEntropy,
			IntPtr pvReserved,
			IntPtr pPromptStruct,
			CRYPTPROTECT dwFlags,
			ref DATA_BLOB pDataOut
		);

		/// <summary>
		/// Validate the activation parameters
		/// </summary>
		/// <param name="serialNumber">Serial Number</param>
		/// <param name="password">Password</param>
		/// <returns>Validation result</returns>
		public ActivationParametersState CheckActivationParameters(string serialNumber, string password)
		{
			// Regex.IsMatch throws on a null argument. The serial is judged first, and a bad
			// password with a good serial is always WrongActivationCode.
			if (m_serialNumberValidationExpression.IsMatch(serialNumber) && this.CheckCrc(serialNumber))
			{
				if (m_PasswordValidationExpression.IsMatch(password) && this.CheckCrc(password))
				{
					logger.Info("Activation parameters (password and serial number) are OK");
					return ActivationParametersState.OK;
				}
				else
				{
					logger.Error("Bad password");
					return ActivationParametersState.WrongActivationCode;
				}
			}
			else
			{
				// With a bad serial, a fully valid password narrows the result to
				// WrongSerialNumber; otherwise both count as wrong.
				if (m_PasswordValidationExpression.IsMatch(password))
				{
					if (this.CheckCrc(password))
					{
						logger.Error("Bad serial number");
						return ActivationParametersState.WrongSerialNumber;
					}
					else
					{
						logger.Warn("Activation parameters (both password and serial number) are wrong");
						return ActivationParametersState.ActivationFailed;
					}
				}
				else
				{
					logger.Warn("Activation parameters (both password and serial number) are wrong");
					return ActivationParametersState.ActivationFailed;
				}
			}
		}


		/// <summary>
		/// Checks the format only, not the CRC suffix.
		/// </summary>
		public bool IsActivationCodeValid(string password)
		{
			return m_PasswordValidationExpression.IsMatch(password);
		}

		/// <summary>
		/// Checks the format only, not the CRC suffix.
		/// </summary>
		public bool IsSerialNumberValid(string serialNumber)
		{
			return m_serialNumberValidationExpression.IsMatch(serialNumber);
		}

        /// <summary>
        /// Read the current parameters
        /// </summary>
        /// <returns>The current activation parameters</returns>
        public ActivationParametersBO Read()
        {
            ActivationParametersBO activationParameters = null;
            try
            {
                // Every failure, including a missing or undecryptable value, yields null; errors
                // are logged only when Info is enabled.
                activationParameters = ReadActivationParameters();
            }
            catch (Exception ex)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("DALActivationParametersAccessor Read", ex);
                }
            }
            return activationParameters;
        }

		/// <summary>
		/// Write the new parameters, and check them
		/// </summary>
		/// <param name="serialNumber">Serial Number</param>
		/// <param name="activationCode">Activation Code</param>
		/// <returns>Validation result</returns>
		public ActivationParametersState Write(string serialNumber, string activationCode)
		{
			ActivationParametersState toReturn = ActivationParametersState.ActivationFailed;
			try
			{
				toReturn = this.SaveActivationParameters(serialNumber, activationCode);

				if (toReturn == ActivationParametersState.OK && this.ActivationParametersChanged != null)
				{
					// Handlers get the 24-character code as passed in, not the 20-character form
					// stored in the registry. They run synchronously after the registry write, so
					// a handler exception leaves the values stored and propagates out of Write.
					this.ActivationParametersChanged(serialNumber, activationCode);
				}
			}
			catch (Exception)
			{
				throw;
			}
			return toReturn;
		}

        /// <summary>
        /// Reset the activation parameters
        /// </summary>
        public void ResetActivationParameters()
        {
            RegistryKey keyActivationParameters = null;

            try
            {
                // Open activation keys
                keyActivationParameters = Registry.LocalMachine.CreateSubKey(m_activationParametersRegKeyName);
                // DeleteValue throws for a name that does not exist, so each name is checked
                // first.
                List<string> names = new List<string>(keyActivationParameters.GetValueNames());

                // Delete Serial number
                if (names.Contains(SERIAL))
                {
                    keyActivationParameters.DeleteValue(SERIAL);
                }

                // Delete Activation Code
                if (names.Contains(ACTIVATION_CODE))
                {
                    keyActivationParameters.DeleteValue(ACTIVATION_CODE);
                }

                //Delete VPN Activation
                if (names.Contains(VPN_ACTIVATED))
                {
                    keyActivationParameters.DeleteValue(VPN_ACTIVATED);
                }

            }
            catch (Exception ex)
            {
                logger.Error("Unable to write activation parameters in the registry", ex);
                throw;
            }
            finally
            {
                if (keyActivationParameters != null)
                {
                    keyActivationParameters.Close();
                }
            }
        }

		ActivationParametersState SaveActivationParameters(string serialNumber, string activationCode)
		{
			// Nothing is written unless both parameters pass format and CRC checks.
			ActivationParametersState newState = this.CheckActivationParameters(serialNumber, activationCode);
			if (newState == ActivationParametersState.OK)
			{
                // Only the activation code is unshaken before storage; the serial number is stored
                // as given.
                activationCode = this.UnshakePassword(activationCode);
				RegistryKey keyActivationParameters = null;

				// The serial number is written before the activation code. If encryption or the
				// second write throws, the serial stays stored without a code, and
				// ReadActivationParameters then returns null.
				try
				{
					// Open activation keys
					keyActivationParameters = Registry.LocalMachine.CreateSubKey(m_activationParametersRegKeyName);

					// Write the Serial Number
					keyActivationParameters.SetValue(SERIAL, Encoding.ASCII.GetBytes(serialNumber), RegistryValueKind.Binary);


					// Encrypt the Activation Code in the Windows CryptStore.
					DATA_BLOB DataIn = new DATA_BLOB();

					// we need to pass a string as char* array.

					DataIn.cbData = (uint)Encoding.Unicode.GetByteCount(activationCode);
					// The buffer holds the UTF-16 bytes without a terminator, e.g. 20 characters
					// need 40 bytes.
					DataIn.pbData = Marshal.AllocHGlobal((int)DataIn.cbData);

					// No entropy is used when encrypting, so decryption in
					// ReadActivationParameters must also pass empty entropy.
					DATA_BLOB OptionalEntrop = new DATA_BLOB();

					if (OptionalEntrop.pbData != null)
					{
						OptionalEntrop.cbData = 0;
						OptionalEntrop.pbData = IntPtr.Zero;
					}

					// Code System.Char is Unicode
					Marshal.Copy(Encoding.Unicode.GetBytes(activationCode), 0, DataIn.pbData, (int)DataIn.cbData);


					DATA_BLOB DataOut = new DATA_BLOB();

					if (DataOut.pbData != null)
					{
						DataOut.cbData = 0;
						DataOut.pbData = IntPtr.Zero;
					}

					// We don't need a title -> szDataDescr = null / or enc pass if we only want the user to open it (i.e. with admin right)
					// CRYPTPROTECT_UI_FORBIDDEN, don't show the user an encryption dialog
					// CRYPTPROTECT_LOCAL_MACHINE anyone on machine can decrypt the data
					if (CryptProtectData(ref DataIn, null, ref OptionalEntrop, IntPtr.Zero, IntPtr.Zero, CRYPTPROTECT.CRYPTPROTECT_UI_FORBIDDEN, ref DataOut) == 0)
					{
						// If an error occuring while ciphering password, warn it and store it in clear text
						logger.Warn("Unable to encrypt password in registry (error #" + Marshal.GetLastWin32Error() + "), storing it in clear text");
						// The clear-text fallback uses the String kind; ReadActivationParameters
						// uses the value kind to tell it from an encrypted Binary blob.
						keyActivationParameters.SetValue("ActivationCode", activationCode, RegistryValueKind.String);
					}
					else
					{
						byte[] Result = new byte[(int)DataOut.cbData];

						// Convert it back
						Marshal.Copy(DataOut.pbData, Result, 0, Result.Length);
						keyActivationParameters.SetValue(ACTIVATION_CODE, Result, RegistryValueKind.Binary);
					}

					if (DataOut.pbData != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(DataOut.pbData);
					}
					if (DataIn.pbData != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(DataIn.pbData);
					}


				}
				catch (Exception ex)
				{
					logger.Error("Unable to write activation parameters in the registry", ex);
					throw;
				}
				finally
				{
					if (keyActivationParameters != null)
					{
						keyActivationParameters.Close();
					}
				}
			}

			return newState;
		}

		/// <summary>
		/// Read the current activation code and serialNumber
		/// </summary>
		/// <returns>The current Activation code and serialNumber or null if can't be read</returns>
		private static ActivationParametersBO ReadActivationParameters()
		{
			ActivationParametersBO toReturn = null;

			RegistryKey keyActivationParameters = null;

			string activationCode = string.Empty;
			string serialNumber = string.Empty;

			// CreateSubKey opens the key for writing and creates it if it is absent, so even a
			// read needs write access to this HKLM key.
			try
			{
				// Open activation keys
				keyActivationParameters = Registry.LocalMachine.CreateSubKey(m_activationParametersRegKeyName);
				List<string> Names = new List<string>(keyActivationParameters.GetValueNames());

				if (Names.Contains(ACTIVATION_CODE))
				{
					if (keyActivationParameters.GetValueKind(ACTIVATION_CODE) == RegistryValueKind.String)
					{
						activationCode = (string)keyActivationParameters.GetValue(ACTIVATION_CODE);
					}
					else
					{
						byte[] StringRead = (byte[])keyActivationParameters.GetValue(ACTIVATION_CODE);

						DATA_BLOB DataIn = new DATA_BLOB();
						DataIn.cbData = (uint)StringRead.Length;
						DataIn.pbData = Marshal.AllocHGlobal((int)DataIn.cbData);
						Marshal.Copy(StringRead, 0, DataIn.pbData, StringRead.Length);

						DATA_BLOB OptionalEntropy = new DATA_BLOB();

						if (OptionalEntropy.pbData != null)
						{
							OptionalEntropy.cbData = 0;
							OptionalEntropy.pbData = IntPtr.Zero;
						}

						// The decrypted blob holds UTF-16 bytes, and it is read back as cbData / 2
						// characters, e.g. 40 bytes give 20 characters.
						DATA_BLOB DataOut = new DATA_BLOB();

						if (DataOut.pbData != null)
						{
							DataOut.cbData = 0;
							DataOut.pbData = IntPtr.Zero;
						}

						// We don't need a title -> szDataDescr = null / or enc pass if we only want the user to open it (i.e. with admin right)
						// CRYPTPROTECT_UI_FORBIDDEN, don't show the user an encryption dialog
						// CRYPTPROTECT_LOCAL_MACHINE anyone on machine can decrypt the data
						if (CryptUnprotectData(ref DataIn, null, ref OptionalEntropy, IntPtr.Zero, IntPtr.Zero, CRYPTPROTECT.CRYPTPROTECT_UI_FORBIDDEN, ref DataOut) == 0)
						{
							// activationCode stays empty on failure, so the method returns null
							// instead of throwing.
							logger.Error("Unable to decrypt password from registry");
						}
						else
						{
							// Code System.Char is Unicode
							activationCode = Marshal.PtrToStringUni(DataOut.pbData, Encoding.Unicode.GetCharCount(new byte[DataOut.cbData]));
						}

						if (DataOut.pbData != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(DataOut.pbData);
						}
						if (DataIn.pbData != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(DataIn.pbData);
						}

					}

				}

				// A missing SERIAL value decodes to a single NUL, which is trimmed to an empty
				// string, so the result is null.
				byte[] ter = new byte[1];
				if (Names.Contains(SERIAL))
				{
					ter = (byte[])keyActivationParameters.GetValue(SERIAL);
				}

				// TrimEnd removes trailing NUL bytes that a binary value may carry.
				serialNumber = System.Text.Encoding.ASCII.GetString(ter, 0, ter.Length).TrimEnd('\0');

				// Both values must be non-empty, otherwise null is returned.
				if (!string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(activationCode))
				{
					toReturn = new ActivationParametersBO(serialNumber, activationCode);
				}
			}
			catch (Exception ex)
			{
				if (logger.IsInfoEnabled)
				{
					logger.Info("Unable to read activation parameters from the registry", ex);
				}
				// Read catches this rethrow and turns it into null.
				throw;
			}
			finally
			{
				if (keyActivationParameters != null)
				{
					keyActivationParameters.Close();
				}
			}

			return toReturn;
		}

		/// <summary>
		/// Check whether the last 4 characters of "toCheck" are the same as the crc computed 
		/// on the remaining first n-4 characters
		/// </summary>
		/// <param name="toCheck"></param>
		/// <returns>True if crc is Ok</returns>
		private bool CheckCrc(string toCheck)
		{
			bool toReturn = false;

			// Length must exceed 4 so that at least one character is left to checksum.
			if ((!string.IsNullOrEmpty(toCheck)) && (toCheck.Length > 4))
			{
				string toCrc = toCheck.Substring(0,toCheck.Length-4) ;
				Crc16 crcMaker = new Crc16() ;
				// X4 gives four uppercase digits with leading zeros, e.g. 0x0A3F gives "0A3F"; the
				// comparison is case-sensitive.
				string strCrc = crcMaker.ComputeChecksum(Encoding.ASCII.GetBytes(toCrc)).ToString("X4");
				
				if (strCrc == toCheck.Substring(toCheck.Length - 4, 4))
				{ 
					toReturn = true;
				}
			}
			return toReturn;
		}

        /// <summary>
        /// This function shall return a shaken string followed by its crc
        /// </summary>
        /// <param name="password"> input string to convert</param>
        /// <returns>string who should be unshakable using the "UnshakePassword" function</returns>
        public string ShakePassword(string password)
        {
            string res = string.Empty;
            char[] resT = new char[20] ;
            // Needs at least 20 characters or indexing throws; characters past index 19 are
            // ignored.
            resT[0] = password[6];
            resT[1] = password[16];
            resT[2] = password[12];
            resT[3] = password[14];
            resT[4] = password[2];
            resT[5] = password[10];
            resT[6] = password[0];
            resT[7] = password[18];
            resT[8] = password[8];
            resT[9] = password[3];
            resT[10] = password[11];
            resT[11] = password[19];
            resT[12] = password[5];
            resT[13] = password[1];
            resT[14] = password[13];
            resT[15] = password[7];
            resT[16] = password[17];
            resT[17] = password[4];
            resT[18] = password[15];
            resT[19] = password[9];
            res = new string(resT);



            Crc16 crcMaker = new Crc16();
            // The CRC covers the 20 shaken characters, so the 24-character result passes CheckCrc
            // and can be undone by UnshakePassword.
            res  += crcMaker.ComputeChecksum(Encoding.ASCII.GetBytes(res )).ToString("X4");

            return res;
        }

         /// <summary>
        /// This function shall return an unshaked string for the given string who has been shaken with the "ShakePassword" function
        /// This function implements the exact shaking algorithme and returns the original password string.
        /// </summary>
        /// <param name="keyShaked"> input shaked string to unshake</param>
        /// <returns>string made of 20 char</returns>
        string UnshakePassword(string keyShaked)
        {
            string res = string.Empty;

            // we now that the password must be 20 char + 4 crc long.We use 20 only though
            char[] resT = new char[20];
            resT[0] = keyShaked[6];
            resT[1] = keyShaked[13];
            resT[2] = keyShaked[4];
            resT[3] = keyShaked[9];
            resT[4] = keyShaked[17];
            resT[5] = keyShaked[12];
            resT[6] = keyShaked[0];
            resT[7] = keyShaked[15];
            resT[8] = keyShaked[8];
            resT[9] = keyShaked[19];
            resT[10] = keyShaked[5];
            resT[11] = keyShaked[10];
            resT[12] = keyShaked[2];
            resT[13] = keyShaked[14];
            resT[14] = keyShaked[3];
            resT[15] = keyShaked[18];
            resT[16] = keyShaked[1];
            resT[17] = keyShaked[16];
            resT[18] = keyShaked[7];
            resT[19] = keyShaked[11];
            res = new string(resT);
            return res;
        }
    }
}
