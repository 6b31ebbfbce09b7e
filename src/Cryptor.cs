using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;

namespace NoteCrypto
{
  #region ENUMERATIONS
  internal struct ABCDStruct
  {
    public uint A;
    public uint B;
    public uint C;
    public uint D;
  }

  public enum Algorithm : short { AES = 0 }
  public enum AesMode : short { CTR = 0, CBC }

  /// <summary>
  /// GetNoteHash treats any value above OK as a failed check, so new results must stay positive.
  /// </summary>
  public enum CHECKNOTERESULT : int
  {
    OK = 0,
    TOKENS_NOT_FOUND = 1,
    ERROR_CHECKING = 2
  }

  public enum CONVERTERRORCODE : int
  {
    ErrorBytesToHexIsEmpty = 400,
    ErrorHexToBytesIsEmpty = 401,
    ErrorBytesToHexCommon = 402,
    ErrorHexToBytesCommon = 403
  }
  #endregion ENUMERATIONS

  /// <summary>
  /// Shared helpers for password limits, PBKDF2 key derivation, the header layout and the MAC over
  /// it. Encryptor and Decryptor only interoperate while both use these same helpers.
  /// </summary>
  public class Cryptor
  {
    /// <summary>
    /// Проверка пароля: от 8 до 1000 символов.
    /// </summary>
    /// <param name="password">Пароль.</param>
    /// <param name="encrypt">Признак шифрования (иначе расшифровка).</param>
    internal static void checkPassword(string password, bool encrypt)
    {
      // Checks run in this order, so a null password reports the empty error. Lengths count UTF-16
      // chars, 8 to 1000 inclusive.
      if(string.IsNullOrEmpty(password))
        throw new Exception(encrypt ? string.Format(Resources.ERROR_ENCRYPT_PSW_EMPTY, (int)ENERRORCODE.ErrorEncryptPasswordIsEmpty) : string.Format(Resources.ERROR_DECRYPT_PSW_EMPTY, (int)DECERRORCODE.ErrorDecryptPasswordIsEmpty));
      if(password.Length > 1000)
        throw new Exception(encrypt ? string.Format(Resources.ERROR_ENCRYPT_PSW_BIG, (int)ENERRORCODE.ErrorEncryptPasswordTooBig) : string.Format(Resources.ERROR_DECRYPT_PSW_BIG, (int)DECERRORCODE.ErrorDecryptPasswordTooBig));
      if(password.Length < 8)
        throw new Exception(encrypt ? string.Format(Resources.ERROR_ENCRYPT_PSW_SMALL, (int)ENERRORCODE.ErrorEncryptPasswordTooSmall) : string.Format(Resources.ERROR_DECRYPT_PSW_SMALL, (int)DECERRORCODE.ErrorDecryptPasswordTooSmall));
    }
    /// <summary>
    /// Генерация ключа AES-256 из пароля (PBKDF2 с HMAC-SHA1, 10000 итераций).
    /// </summary>
    /// <param name="salt">Соль.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Ключ длиной 32 байта.</returns>
    internal static byte[] generateKey(byte[] salt, string password)
    {
      // The same salt and password always give the same 32 bytes, which lets decryption rebuild
      // the key from the stored salt.
      return Rfc2898DeriveBytes.Pbkdf2(password, salt, 10000, HashAlgorithmName.SHA1, 32);
    }
    /// <summary>
    /// Формирование заголовка шифровки: схема, опции, соль, соль HMAC, вектор инициализации.
    /// </summary>
    /// <param name="pars">Параметры шифрования.</param>
    /// <returns>Заголовок.</returns>
    internal static byte[] assembleHeader(CryptorParameters pars)
    {
      // With the sizes internalEncrypt creates, the header is 1 + 1 + 8 + 8 + 16 = 34 bytes.
      // unpackCipher reads the same offsets, so any change to order or sizes must be made in both
      // places.
      List<byte> header = new List<byte>();
      header.AddRange(pars.Schema);
      header.AddRange(pars.Opts);
      header.AddRange(pars.Salt);
      header.AddRange(pars.HmacSalt);
      header.AddRange(pars.Iv);
      return header.ToArray();
    }
    /// <summary>
    /// Вычисление HMAC-SHA256 заголовка и шифртекста (Encrypt-then-MAC).
    /// </summary>
    /// <param name="password">Пароль.</param>
    /// <param name="pars">Параметры шифрования.</param>
    /// <returns>MAC длиной 32 байта.</returns>
    internal static byte[] generateHmac(string password, CryptorParameters pars)
    {
      // The MAC key is derived from HmacSalt, not Salt, so it differs from the AES key. Ciphertext
      // must already be set when this runs.
      List<byte> data = new List<byte>(assembleHeader(pars));
      data.AddRange(pars.Ciphertext);
      return HMACSHA256.HashData(generateKey(pars.HmacSalt, password), data.ToArray());
    }
    /// <summary>
    /// Шифрование (и расшифровка) AES-CTR со счетчиком little-endian без паддинга.
    /// </summary>
    /// <param name="data">Исходные данные.</param>
    /// <param name="key">Ключ.</param>
    /// <param name="iv">Начальное значение счетчика.</param>
    /// <returns>Результат той же длины.</returns>
    internal static byte[] encryptAesCtrLittleEndianNoPadding(byte[] data, byte[] key, byte[] iv)
    {
      // Counter mode only uses the forward cipher, so this one routine both encrypts and decrypts.
      Aes aes = Aes.Create();
      aes.Key = key;
      // Cloned so the caller's IV keeps its starting value, because that IV is also written into
      // the header.
      byte[] counter = (byte[])iv.Clone();
      byte[] result = new byte[data.Length];

      // One keystream block is used per 16 bytes. The counter increments with carry from byte 0
      // upward, so FF 00 … becomes 00 01 …, and all FF wraps to zeros without error.
      for(int offset = 0; offset < data.Length; offset += 16)
      {
        byte[] keystream = aes.EncryptEcb(counter, PaddingMode.None);
        // Bounds the last block: 20 bytes of data take two keystream blocks and use only 4 bytes
        // of the second.
        for(int i = 0; i < 16 && offset + i < data.Length; i++)
          result[offset + i] = (byte)(data[offset + i] ^ keystream[i]);
        // Увеличение счетчика на единицу (младший байт первый)
        for(int i = 0; i < counter.Length; i++)
          if(++counter[i] != 0) break;
      }

      aes.Clear();

      return result;
    }
  }

  internal static class SecureStringExtension
  {
    /// <summary>
    /// Получение открытой строки из защищенной.
    /// </summary>
    /// <param name="secure">Защищенная строка.</param>
    /// <returns>Открытая строка.</returns>
    public static string ToUnsecureString(this SecureString secure)
    {
      // ZeroFree runs in finally, so the unmanaged copy is cleared even when the conversion
      // throws. The returned managed string is not cleared.
      IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(secure);
      try
      {
        return Marshal.PtrToStringUni(ptr);
      }
      finally
      {
        Marshal.ZeroFreeGlobalAllocUnicode(ptr);
      }
    }
  }
}
