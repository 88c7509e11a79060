/*
 * Crypto contract: string encryption and decryption with a default or given key, AES with an
 * explicit key and IV, and checks of an encrypted string against an id.
 */
namespace SelreLix.Core.Crypto
{
    public interface ICryptoService
    {
        string Encrypt(string clearValue);

        string Encrypt(string clearValue, string encryptionKey);

		byte[] AesEncryptStringToBytes(string plainText, byte[] key, byte[] iv);

        string Decrypt(string encryptedValue);

        string Decrypt(string encryptedValue, string encryptionKey);

		string AesDecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv);

        bool EqualsDecryptId(string encryptedString, string id);

        bool EqualsDecryptId(string encryptedString, string encryptedKey , string id);
    }
}
