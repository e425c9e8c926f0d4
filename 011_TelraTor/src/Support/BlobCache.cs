using System;
using System.Security.Cryptography;

namespace Support
{
    /// <summary>
    /// The licence blob a licence code decodes to: a 2-byte length (machine byte order), the
    /// licence data, then the issuer's RSA signature over that data.
    /// </summary>
    internal static class BlobCache
    {
        /// <summary>The licence data part of the blob, or null when the blob is malformed.</summary>
        internal static byte[] GetData(byte[] blob)
        {
            if (blob == null || blob.Length < 2)
            {
                return null;
            }
            int length = BitConverter.ToUInt16(blob, 0);
            if (blob.Length < 2 + length)
            {
                return null;
            }
            byte[] data = new byte[length];
            Array.Copy(blob, 2, data, 0, length);
            return data;
        }

        /// <summary>The size of the blob's signature in bytes (64 for a 512-bit key).</summary>
        internal static int GetKeySize(byte[] blob)
        {
            byte[] data = GetData(blob);
            return data == null ? 0 : blob.Length - 2 - data.Length;
        }

        /// <summary>
        /// True only when the blob's signature verifies with the product's verification key.
        /// That key belongs to the licence service (LicenseProduct.VerificationKey is empty), so
        /// no blob verifies here.
        /// </summary>
        internal static bool Validate(LicenseChecker checker, byte[] blob)
        {
            byte[] data = GetData(blob);
            if (data == null || ImageLoader.IsNullOrEmpty(LicenseProduct.VerificationKey))
            {
                return false;
            }
            try
            {
                byte[] signature = new byte[blob.Length - 2 - data.Length];
                Array.Copy(blob, 2 + data.Length, signature, 0, signature.Length);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(LicenseProduct.VerificationKey);
                    return rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>Protects data for this machine with the entropy, as Base64.</summary>
        internal static string ProtectLong(byte[] data, byte[] entropy)
        {
            return Convert.ToBase64String(ProtectedData.Protect(data, entropy, DataProtectionScope.LocalMachine));
        }

        /// <summary>Protects data for this user with the entropy, as Base64.</summary>
        internal static string ProtectShort(byte[] data, byte[] entropy)
        {
            return Convert.ToBase64String(ProtectedData.Protect(data, entropy, DataProtectionScope.CurrentUser));
        }
    }
}
