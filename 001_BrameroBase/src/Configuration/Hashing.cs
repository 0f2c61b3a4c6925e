using System;
using System.Security.Cryptography;

namespace Bramero.Base.Configuration
{
	/// <summary>
	/// Salted hashes are stored as the Base64 of the hash bytes followed by the salt bytes.
	/// VerifyHash reads the salt back from this layout.
	/// </summary>
	public class Hashing
	{
        public enum hashType { MD5, SHA1, SHA256, SHA384, SHA512 };

        #region Methods
        /// <summary>
        /// When saltBytes is null a fresh salt is generated, so two calls on the same text give
        /// different results. Pass the stored salt to reproduce a hash. An empty, non-null array
        /// means no salt at all.
        /// </summary>
        public static string ComputeHash(string plainText, hashType hashAlgorithm, byte[] saltBytes)
        {
            if (saltBytes == null)
            {
                // Define min and max salt sizes.
                int minSaltSize = 4;
                int maxSaltSize = 8;

                // Generate a random number for the size of the salt.
                Random random = new Random();
                // Random.Next excludes its upper bound, so the salt is 4 to 7 bytes long.
                int saltSize = random.Next(minSaltSize, maxSaltSize);

                // Allocate a byte array, which will hold the salt.
                saltBytes = new byte[saltSize];

                // Initialize a random number generator.
                RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

                // Fill the salt with cryptographically strong byte values.
                rng.GetNonZeroBytes(saltBytes);
            }

            // Convert plain text into a byte array.
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // Allocate array, which will hold plain text and salt.
            byte[] plainTextWithSaltBytes = new byte[plainTextBytes.Length + saltBytes.Length];

            // Copy plain text bytes into resulting array.
            for (int i = 0; i < plainTextBytes.Length; i++)
                plainTextWithSaltBytes[i] = plainTextBytes[i];

            // Append salt bytes to the resulting array.
            for (int i = 0; i < saltBytes.Length; i++)
                plainTextWithSaltBytes[plainTextBytes.Length + i] = saltBytes[i];

            // Example: SHA256 with a 6-byte salt gives 32 + 6 = 38 bytes, which Base64 encodes as
            // 52 characters.
            HashAlgorithm hash;

            // Initialize appropriate hashing algorithm class.
            switch (hashAlgorithm)
            {
                case hashType.SHA1:
                    hash = new SHA1Managed();
                    break;

                case hashType.SHA256:
                    hash = new SHA256Managed();
                    break;

                case hashType.SHA384:
                    hash = new SHA384Managed();
                    break;

                case hashType.SHA512:
                    hash = new SHA512Managed();
                    break;

                // hashType.MD5 and any value outside the enum both use MD5. The size table in
                // VerifyHash must match this choice.
                default:
                    hash = new MD5CryptoServiceProvider();
                    break;
            }

            // Compute hash value of our plain text with appended salt.
            byte[] plainTextWithSaltChecksum =
                hash.ComputeHash(plainTextWithSaltBytes);

            // Append salt to the hash, so it can be included in the returned value.
            byte[] hashWithSaltChecksum =
                new byte[plainTextWithSaltChecksum.Length + saltBytes.Length];

            // Copy hash bytes into resulting array.
            for (int i = 0; i < plainTextWithSaltChecksum.Length; i++)
                hashWithSaltChecksum[i] = plainTextWithSaltChecksum[i];

            // Append salt bytes to the result.
            for (int i = 0; i < saltBytes.Length; i++)
                hashWithSaltChecksum[plainTextWithSaltChecksum.Length + i] = saltBytes[i];

            // Convert resulting hash into a base64-encoded string.
            string hashWithSaltChecksumText = Convert.ToBase64String(hashWithSaltChecksum);

            // Return the result.
            return hashWithSaltChecksumText;
        }

        /// <summary>
        /// hashValue must be valid Base64, otherwise FromBase64String throws FormatException.
        /// Everything after the digest length is taken as salt. A value exactly the digest length
        /// yields an empty, non-null salt, so ComputeHash adds none. The recomputed string matches
        /// only when the algorithm and plainText match.
        /// </summary>
        public static bool VerifyHash(string plainText, hashType hashAlgorithm, string hashValue)
        {
            // Convert base64-encoded hash value into a byte array.
            byte[] hashWithSaltBytes = Convert.FromBase64String(hashValue);

            // We must know size of hash (without salt).
            int hashSizeInBits;

            // Size of hash is based on the specified algorithm.
            switch (hashAlgorithm)
            {
                case hashType.SHA1:
                    hashSizeInBits = 160;
                    break;
                case hashType.SHA256:
                    hashSizeInBits = 256;
                    break;
                case hashType.SHA384:
                    hashSizeInBits = 384;
                    break;
                case hashType.SHA512:
                    hashSizeInBits = 512;
                    break;
                default:
                    // These sizes are the digest lengths of the algorithms chosen in ComputeHash;
                    // 128 bits is MD5, which is also the default there.
                    hashSizeInBits = 128;
                    break;
            }

            // Convert size of hash from bits to bytes.
            int hashSizeInBytes = hashSizeInBits / 8;

            // Make sure that the specified hashValue is long enough.
            if (hashWithSaltBytes.Length < hashSizeInBytes)
                return false;

            // Allocate array to hold original salt bytes retrieved from hash.
            byte[] saltBytes = new byte[hashWithSaltBytes.Length - hashSizeInBytes];

            // Copy salt from the end of the hash to the new array.
            for (int i = 0; i < saltBytes.Length; i++)
                saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];

            // Compute a new hash string.
            string expectedHashString = ComputeHash(plainText, hashAlgorithm, saltBytes);

            // If the computed hash matches the specified hash,
            // the plain text value must be correct.
            return (hashValue == expectedHashString);
        }
		#endregion
	}
}
