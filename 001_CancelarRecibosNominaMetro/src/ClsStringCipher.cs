using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// Output is Base64 of [32-byte salt][32-byte IV][ciphertext]. Decrypt needs exactly this
    /// layout, the same passphrase, 1000 PBKDF2 iterations and a 256-bit block.
    /// </summary>
    class ClsStringCipher
    {
        /**
         * Method that represents the encryption in a string
         * @param plainText, passPhrase
         * @return string (encoded)
         * */
        public static String Encrypt(String plainText, String passPhrase)
        {
            // Salt and IV are new on every call, so equal inputs encrypt to different strings.
            // Both are carried in the output so Decrypt can recover them.
            byte[] salt = Generate256BitsOfRandomEntropy();
            byte[] initVectorBytes = Generate256BitsOfRandomEntropy();

            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            using (var password = new Rfc2898DeriveBytes(passPhrase, salt, 1000))
            {
                byte[] keyBytes = password.GetBytes(32);
                using (var rij = new RijndaelManaged())
                {
                    // A 256-bit block is a Rijndael setting outside AES, which fixes the block at
                    // 128 bits. So the IV must be 32 bytes, and an AES-only implementation cannot
                    // read these values.
                    rij.BlockSize = 256;
                    rij.Mode = CipherMode.CBC;
                    rij.Padding = PaddingMode.PKCS7;

                    using (var encryptor = rij.CreateEncryptor(keyBytes, initVectorBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                //Write all data to the crypto stream and flush it.
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // Writes the PKCS7-padded last block, so the ciphertext is a whole
                                // number of 32-byte blocks. Example: 5 plaintext bytes give 32
                                // cipher bytes, 96 bytes in total, and 128 Base64 characters.
                                cryptoStream.FlushFinalBlock();

                                // Create the final bytearray as a concatenation of the random salt bytearray, the random iv bytearray and the cipher bytearray.
                                byte[] cipherTextBytes = salt;
                                // Salt first, then IV: this order matches the offsets Decrypt
                                // reads.
                                cipherTextBytes = cipherTextBytes.Concat(initVectorBytes).ToArray();
                                cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray()).ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();

                                // Return a Base64 string representation of the cipher bytearray.
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }
        /**
         * Method that represents the decryption of an encrypted text
         * @param cipherText, passPhrase
         * @return string (decoded)
         * */
        public static String Decrypt(String cipherText, String passPhrase)
        {
            // Get the complete stream of bytes that represent:
            // [32 bytes of Salt] + [32 bytes of IV] + [n bytes of CipherText]
            byte[] cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            // Get the saltbytes by extracting the first 32 bytes from the supplied cipherText bytes.
            byte[] saltStringBytes = cipherTextBytesWithSaltAndIv.Take(32).ToArray();
            // Get the IV bytes by extracting the next 32 bytes from the supplied cipherText bytes.
            byte[] ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(32).Take(32).ToArray();
            // Get the actual cipher text bytes by removing the first 64 bytes from the cipherText string.
            byte[] cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip(32 + 32).Take(cipherTextBytesWithSaltAndIv.Length - (32 + 32)).ToArray();

            // Key derivation must match Encrypt exactly. A payload under 64 bytes gives a short
            // IV, which the decryptor rejects.
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, 1000))
            {
                byte[] keyBytes = password.GetBytes(32);
                using (var rij = new RijndaelManaged())
                {
                    rij.BlockSize = 256;
                    rij.Mode = CipherMode.CBC;
                    rij.Padding = PaddingMode.PKCS7;
                    using (var decryptor = rij.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // Padded ciphertext is never shorter than the plaintext, so this
                                // buffer is large enough. Only the first decryptedByteCount bytes
                                // are decoded.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32]; // 32 Bytes will give us 256 bits.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }

    }
}
