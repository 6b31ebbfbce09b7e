/*
 * Exercises the byte and string Encrypt/Decrypt pairs: round trips under CTR (V0) and the default
 * schema, the exact CTR keystream, null results for a wrong password or a flipped bit,
 * SecureString input, and the password and schema error messages. The keystream test reads the
 * output blob's layout directly.
 */
using System;
using System.Numerics;
using System.Security;
using System.Security.Cryptography;

namespace NoteCrypto.Tests
{
  public class CryptorTests
  {
    private const string Password = "password123";

    [Fact]
    public void TextRoundTripsUnderCtrAndDefaultCbcSchema()
    {
      string text = "Заметка длиннее одного блока AES";

      string ctr = Encryptor.Encrypt(text, Password, Schema.V0);
      // The first byte of the decoded Base64 output is the schema version.
      Assert.Equal((byte)Schema.V0, Convert.FromBase64String(ctr)[0]);
      Assert.Equal(text, Decryptor.Decrypt(ctr, Password));

      // Omitting the schema yields V2, as the next assertion checks.
      string cbc = Encryptor.Encrypt(text, Password);
      Assert.Equal((byte)Schema.V2, Convert.FromBase64String(cbc)[0]);
      Assert.Equal(text, Decryptor.Decrypt(cbc, Password));
    }

    [Fact]
    public void CtrKeystreamIsAesOfLittleEndianCounterUnderPbkdf2Key()
    {
      byte[] cipher = Encryptor.Encrypt(new byte[32], Password, Schema.V0);
      // A 32-byte input gives a 34-byte header, two 16-byte blocks and 32 trailing bytes, 98 in
      // all.
      Assert.Equal(34 + 32 + 32, cipher.Length);
      // Bytes 18 to 33 are the initial counter block; bytes 2 to 9 serve below as the PBKDF2 salt.
      byte[] iv = cipher[18..34];
      // The counter is read as an unsigned little-endian integer and incremented, so a block
      // starting FF 00 becomes 00 01; Resize restores 16 bytes after ToByteArray drops high zero
      // bytes.
      byte[] next = (new BigInteger(iv, isUnsigned: true) + 1).ToByteArray(isUnsigned: true);
      Array.Resize(ref next, 16);

      Aes aes = Aes.Create();
      aes.Key = Rfc2898DeriveBytes.Pbkdf2(Password, cipher[2..10], 10000, HashAlgorithmName.SHA1, 32);
      // With an all-zero input each ciphertext block is the raw keystream: AES-ECB of the counter
      // under a PBKDF2-SHA1 key (10000 iterations, 32 bytes).
      Assert.Equal(aes.EncryptEcb(iv, PaddingMode.None), cipher[34..50]);
      Assert.Equal(aes.EncryptEcb(next, PaddingMode.None), cipher[50..66]);
    }

    [Fact]
    public void BytesRoundTripAndTamperedOrWrongPasswordGiveNull()
    {
      byte[] plain = { 1, 2, 3, 4, 5 };
      byte[] cipher = Encryptor.Encrypt(plain, Password);
      Assert.Equal(plain, Decryptor.Decrypt(cipher, Password));
      Assert.Null(Decryptor.Decrypt(cipher, "wrong password"));

      // Flipping a single bit at offset 40 must also make Decrypt return null rather than throw.
      cipher[40] ^= 1;
      Assert.Null(Decryptor.Decrypt(cipher, Password));
    }

    [Fact]
    public void SecureStringPasswordRoundTrips()
    {
      SecureString password = new SecureString();
      foreach(char c in Password) password.AppendChar(c);

      Assert.Equal("текст", Decryptor.Decrypt(Encryptor.Encrypt("текст", password), Password));
    }

    [Theory]
    [InlineData("", "Не указан пароль для зашифрования.", "Не указан пароль для расшифровки.")]
    [InlineData("1234567", "Пароль для зашифрования меньше, чем 8 символов.", "Пароль для расшифровки меньше, чем 8 символов.")]
    [InlineData(null, "Пароль для шифрования больше, чем 1000 символов.", "Пароль для расшифровки больше, чем 1000 символов.")]
    public void PasswordRulesFailWithTheirMessage(string password, string encryptMessage, string decryptMessage)
    {
      // A null row stands for a 1001-character password, one over the limit.
      password ??= new string('x', 1001);
      // The cipher is made with a valid password so only the decrypt-side check can fail.
      byte[] cipher = Encryptor.Encrypt(new byte[] { 1 }, Password);

      Assert.Equal(encryptMessage, Assert.Throws<Exception>(() => Encryptor.Encrypt(new byte[] { 1 }, password)).Message);
      Assert.Equal(decryptMessage, Assert.Throws<Exception>(() => Decryptor.Decrypt(cipher, password)).Message);
    }

    [Fact]
    public void UnknownSchemaAndNonBase64TextFail()
    {
      Assert.Contains("Неподдерживаемая версия схемы шифрования.", Assert.Throws<Exception>(() => Encryptor.Encrypt(new byte[] { 1 }, Password, (Schema)9)).Message);
      Assert.Equal("Ошибка при преобразовании строки из BASE64.", Assert.Throws<Exception>(() => Decryptor.Decrypt("не base64!", Password)).Message);
    }
  }
}
