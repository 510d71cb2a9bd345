using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace org.fentetix.lorretix.bdtm.utilities
{
	/// <summary>
	/// Computes base 64 hashes of files and strings.
	/// </summary>
	public class FileHasher
	{
		/// <summary>
		/// Static methods only, so no instances are created.
		/// </summary>
		private FileHasher()
		{
		}

		/// <summary>
		/// Hashes a given file with the given hash algorithm.
		/// </summary>
		/// <param name="filePath">File to hash.</param>
		/// <param name="algorithm">Algorithm to use.</param>
		/// <returns>A string with base 64 has of file.</returns>
		public static string hashFile(string filePath , HashingAlgorithms algorithm)
		{
			// FileShare.ReadWrite lets the file be hashed while another process still has it open
			// for writing.
			FileStream stream = new FileStream(filePath, FileMode.Open , FileAccess.Read , FileShare.ReadWrite);
            HashAlgorithm alg = null;
		    switch(algorithm)
		    {
		        case HashingAlgorithms.MD5:
		            alg = new MD5CryptoServiceProvider();
		            break;
		        case HashingAlgorithms.SHA256:
		            alg = new SHA256Managed();
		            break;
		        case HashingAlgorithms.SHA384:
		            alg = new SHA384Managed();
		            break;
		        case HashingAlgorithms.SHA512:
		            alg = new SHA512Managed();
		            break;
		        // Default and any unlisted enum value fall through to SHA-1.
		        case HashingAlgorithms.Default:
		        default:
		            alg = new SHA1Managed();
		            break;
		    }
			byte[] fileHash = null;
			try
			{
				fileHash = alg.ComputeHash(stream);
			}
			finally
			{
				// Closes the stream even when hashing throws.
				stream.Close();
			}
			// The Base64 length follows the digest size: SHA-1's 20 bytes give 28 characters and
			// SHA-256's 32 bytes give 44.
			return Convert.ToBase64String(fileHash);
		}

		/// <summary>
		/// Hashes a given file with default hash algorithm.
		/// </summary>
		/// <param name="filePath">File to hash.</param>
		/// <returns>A string with base 64 has of file.</returns>
		public static string hashFile(string filePath)
		{		
		    return hashFile(filePath, HashingAlgorithms.Default);		
		}

		/// <summary>
		/// Makes sure that the file at a given path has a given hash using the given algorithm.
		/// </summary>
		/// <param name="filePath">File to hash.</param>
		/// <param name="targetHash">String hash.</param>
		/// <param name="algorithm">Algorithm to use.</param>
		/// <returns>true if match.</returns>
		public static bool compareHash(string filePath , string targetHash , HashingAlgorithms algorithm)
		{			
			// Exact, case-sensitive comparison against the Base64 text. targetHash must not be
			// null and must come from the same algorithm.
			return targetHash.Equals(hashFile(filePath , algorithm));
		}

		/// <summary>
		/// Makes sure that the file at a given path has a given hash.
		/// </summary>
		/// <param name="filePath">File to hash.</param>
		/// <param name="targetHash">String hash.</param>
		/// <returns>true if match.</returns>
		public static bool compareHash(string filePath , string targetHash)
		{
			return compareHash(filePath , targetHash , HashingAlgorithms.Default);
		}

		/// <summary>
		/// Hashes a given string with the given algorithm.
		/// </summary>
		/// <param name="stringToHash">String to hash.</param>
		/// <param name="algorithm">Algorithm to use.</param>
		/// <returns>A string with base 64 has of the string.</returns>
		public static string hashString(string stringToHash , HashingAlgorithms algorithm)
		{			
			HashAlgorithm alg = null;
		    switch(algorithm)
		    {
		        case HashingAlgorithms.MD5:
		            alg = new MD5CryptoServiceProvider();
		            break;
		        case HashingAlgorithms.SHA256:
		            alg = new SHA256Managed();
		            break;
		        case HashingAlgorithms.SHA384:
		            alg = new SHA384Managed();
		            break;
		        case HashingAlgorithms.SHA512:
		            alg = new SHA512Managed();
		            break;
		        case HashingAlgorithms.Default:
		        default:
		            alg = new SHA1Managed();
		            break;
		    }

			byte[] stringHash = null;
			// Text is hashed as UTF-8, so the result does not depend on the platform's default
			// encoding. A null string throws.
			stringHash = alg.ComputeHash(Encoding.UTF8.GetBytes(stringToHash));
			return Convert.ToBase64String(stringHash);
		}

		/// <summary>
		/// Hashes a given string with default algorithm.
		/// </summary>
		/// <param name="stringToHash">String to hash.</param>
		/// <returns>A string with base 64 has of the string.</returns>
		public static string hashString(string stringToHash)
		{
			return hashString(stringToHash , HashingAlgorithms.Default);
		}
	}
}
