using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace NoteCrypto
{
  public class Encryptor : Cryptor
  {
    /// <summary>
    /// Schema used by every overload that takes none. Its byte goes first in each blob and selects
    /// the parameters on decryption.
    /// </summary>
    private static Schema _defaultSchemaVersion = Schema.V2;
    /// <summary>
    /// This is 52,428,800 bytes. The check uses &gt;=, so a file of exactly this size is rejected.
    /// </summary>
    private const long MAX_FILE_SIZE = 50 * 1024 * 1024; // 50 MiB

    /// <summary>
    /// Запись зашифрованного представления файла (при шифрации файла используется хэширование символов и генерация соли в случайном порядке).
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="cipherFile">Полный путь к файлу шифротекста.</param>
    /// <param name="password">Пароль.</param>
    /// <param name="move">Флаг удаления исходного файла после завершения операции.</param>
    public static void EncryptFile (string plainFile, string cipherFile, string password, bool move)
    {
      //Проверки
      if(string.IsNullOrEmpty(plainFile)) throw new Exception(string.Format(Resources.ERROR_ENCRYPT_FILE_PLAIN_EMPTY, (int)ENERRORCODE.ErrorEncryptFilePlainIsEmpty));
      if(!File.Exists(plainFile)) throw new Exception(string.Format(Resources.ERROR_ENCRYPT_FILE_PLAIN_NOTEXISTS, (int)ENERRORCODE.ErrorEncryptFilePlainNotExists, plainFile));
      // The size is read before the file is loaded into memory, so oversize files are refused
      // without being read.
      long fileLength = new FileInfo(plainFile).Length;
      if(fileLength >= Encryptor.MAX_FILE_SIZE) throw new Exception(string.Format(Resources.ERROR_ENCRYPT_FILE_PLAIN_TOOLARGE, (int)ENERRORCODE.ErrorEncryptFilePlainTooLarge, plainFile, fileLength, Encryptor.MAX_FILE_SIZE));
      if(string.IsNullOrEmpty(cipherFile)) throw new Exception(string.Format(Resources.ERROR_ENCRYPT_FILE_CIPHER_EMPTY, (int)ENERRORCODE.ErrorEncryptFileCipherIsEmpty));

      // Outside the try, so password errors are not wrapped in ERROR_ENCRYPT_FILE_COMMON.
      checkPassword(password, true);

      try
      {
        // Считываем файл полностью в память
        byte[] plain = File.ReadAllBytes(plainFile);
        // Шифрование
        byte[] cipher = Encryptor.internalEncrypt(plain, password, _defaultSchemaVersion);
        // Записываем в файл
        File.WriteAllBytes(cipherFile, cipher);

        // The source gets one random pass only after the cipher file is written; any earlier
        // failure leaves it untouched.
        if(move)
          Wipe.WipeFile(plainFile, 1);
      }
      catch(Exception ex)
      {
        // internalEncrypt errors arrive here already wrapped, so the message carries both
        // prefixes.
        throw new Exception(string.Format(Resources.ERROR_ENCRYPT_FILE_COMMON, (int)ENERRORCODE.ErrorEncryptFileCommon, ex.Message));
      }
    }
    /// <summary>
    /// Запись зашифрованного представления файла с безопасным удалением шифруемого.
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="cipherFile">Полный путь к файлу шифротекста.</param>
    /// <param name="password">Пароль.</param>
    public static void EncryptFile (string plainFile, string cipherFile, string password) { EncryptFile(plainFile, cipherFile, password, true); }
    /// <summary>
    /// Запись зашифрованного представления файла с безопасным удалением шифруемого с расширением "file.txt.enc".
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="password">Пароль.</param>
    public static void EncryptFile (string plainFile, string password)
    {
      // Appends rather than replaces: "a.txt" becomes "a.txt.enc", which Decryptor.GetPlainName
      // reverses.
      string cipherFile = plainFile + "." + Resources.EXT_CIPHER;
      EncryptFile(plainFile, cipherFile, password, true);
    }
    /// <summary>
    /// Запись зашифрованного представления файла с расширением "file.txt.enc".
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="password">Пароль.</param>
    /// <param name="move">Флаг удаления исходного файла после завершения операции.</param>
    public static void EncryptFile (string plainFile, string password, bool move)
    {
      string cipherFile = plainFile + "." + Resources.EXT_CIPHER;
      EncryptFile(plainFile, cipherFile, password, move);
    }
    /// <summary>
    /// Получить полный путь к шифруемому файлу.
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <returns></returns>
    public static string GetCipherName (string plainFile)
    {
      // A null or empty path returns null instead of producing a bare extension.
      if(string.IsNullOrEmpty(plainFile)) return null;
      return plainFile + "." + Resources.EXT_CIPHER;
    }
    /// <summary>
    /// Запись зашифрованного представления файла (при шифрации файла используется хэширование символов и генерация соли в случайном порядке).
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="cipherFile">Полный путь к файлу шифротекста.</param>
    /// <param name="password">Пароль.</param>
    /// <param name="move">Флаг удаления исходного файла после завершения операции.</param>
    public static void EncryptFile (string plainFile, string cipherFile, SecureString password, bool move)
    {
      EncryptFile(plainFile, cipherFile, password.ToUnsecureString(), move);
    }
    /// <summary>
    /// Запись зашифрованного представления файла с безопасным удалением шифруемого.
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="cipherFile">Полный путь к файлу шифротекста.</param>
    /// <param name="password">Пароль.</param>
    public static void EncryptFile (string plainFile, string cipherFile, SecureString password)
    {
      EncryptFile(plainFile, cipherFile, password.ToUnsecureString(), true);
    }
    /// <summary>
    /// Запись зашифрованного представления файла с безопасным удалением шифруемого с расширением "file.txt.enc".
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="password">Пароль.</param>
    public static void EncryptFile (string plainFile, SecureString password)
    {
      EncryptFile(plainFile, password.ToUnsecureString());
    }
    /// <summary>
    /// Запись зашифрованного представления файла с расширением "file.txt.enc".
    /// </summary>
    /// <param name="plainFile">Полный путь к файлу для шифрования.</param>
    /// <param name="password">Пароль.</param>
    /// <param name="move">Флаг удаления исходного файла после завершения операции.</param>
    public static void EncryptFile (string plainFile, SecureString password, bool move)
    {
      EncryptFile(plainFile, password.ToUnsecureString(), move);
    }

    /// <summary>
    /// Шифрование текста.
    /// </summary>
    /// <param name="note">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string EncryptNote(string note, string password) {
      // An empty note fails before the password is checked. The MD5 hex of the plain note is
      // stored beside the cipher, where GetNoteHash reads it without a password.
      if(string.IsNullOrEmpty(note)) throw new Exception(string.Format(Resources.ERROR_ENCRYPT_NOTE_EMPTY, (int)ENERRORCODE.ErrorEncryptNoteSourceIsEmpty));
            
      checkPassword(password, true);
      
      //Шифровка
      return EncryptedNoteInfo.ToText(Hasher.HashTextMD5Hex(note), Encryptor.Encrypt(note, password, _defaultSchemaVersion));
      
    }
    /// <summary>
    /// Шифрование текста с усиленным паролем.
    /// </summary>
    /// <param name="note">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string EncryptNote(string note, SecureString password) {
      return EncryptNote(note, password.ToUnsecureString());
    }

    /// <summary>
    /// Шифрование текста.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string Encrypt(string plaintext, string password)
    {
      return Encrypt(plaintext, password, _defaultSchemaVersion);
    }
    /// <summary>
    /// Шифрование текста.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string EncryptText(string plaintext, string password) { return Encrypt(plaintext, password, _defaultSchemaVersion); }

    /// <summary>
    /// Шифрование текста.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string Encrypt(string plaintext, string password, Schema schemaVersion)
    {
      // A null plaintext throws from GetBytes unwrapped. An empty one passes here and is rejected
      // in internalEncrypt.
      byte[] plain = Encoding.UTF8.GetBytes(plaintext);

      return Convert.ToBase64String(internalEncrypt(plain, password, schemaVersion));
    }
    /// <summary>
    /// Шифрование текста.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string EncryptText(string plaintext, string password, Schema schemaVersion) { return Encrypt(plaintext, password, schemaVersion); }

    /// <summary>
    /// Шифрование текста с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string Encrypt(string plaintext, SecureString password)
    {
      return Encrypt(plaintext, password.ToUnsecureString(), _defaultSchemaVersion);
    }
    /// <summary>
    /// Шифрование текста с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string EncryptText(string plaintext, SecureString password) { return Encrypt(plaintext, password.ToUnsecureString(), _defaultSchemaVersion); }

    /// <summary>
    /// Шифрование текста с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string Encrypt(string plaintext, SecureString password, Schema schemaVersion)
    {
      // Unlike the string-password overload, empty input is rejected here and every later error is
      // wrapped in ERROR_ENCRYPT_COMMON.
      if(string.IsNullOrEmpty(plaintext)) throw new Exception(string.Format(Resources.ERROR_ENCRYPT_PLAIN_EMPTY, (int)ENERRORCODE.ErrorEncryptDataPlainIsEmpty));

      try
      {
        byte[] plain = Encoding.UTF8.GetBytes(plaintext);
        // ToUnsecureString sits inside the try, so a null SecureString is also reported through
        // ERROR_ENCRYPT_COMMON.
        byte[] cipher = Encryptor.internalEncrypt(plain, password.ToUnsecureString(), schemaVersion);

        // Base64 grows the blob by about a third: 100 bytes become 136 characters.
        return Convert.ToBase64String(cipher);
      }
      catch(Exception ex)
      {
        throw new Exception(string.Format(Resources.ERROR_ENCRYPT_COMMON, (int)ENERRORCODE.ErrorEncryptCommon, ex.Message));
      }
    }
    /// <summary>
    /// Шифрование текста с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходный текст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходного текста.</returns>
    public static string EncryptText(string plaintext, SecureString password, Schema schemaVersion) { return Encrypt(plaintext, password, schemaVersion); }

    /// <summary>
    /// Шифрование данных.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] Encrypt (byte[] plaintext, string password, Schema schemaVersion)
    {
      return Encryptor.internalEncrypt(plaintext, password, schemaVersion);
    }
    /// <summary>
    /// Шифрование данных.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] Encrypt (byte[] plaintext, string password)
    {
      return Encryptor.internalEncrypt(plaintext, password, _defaultSchemaVersion);
    }
    /// <summary>
    /// Шифрование данных.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] EncryptData(byte[] plaintext, string password, Schema schemaVersion) { return Encryptor.internalEncrypt(plaintext, password, schemaVersion); }
    /// <summary>
    /// Шифрование данных.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] EncryptData(byte[] plaintext, string password) { return Encryptor.internalEncrypt(plaintext, password, _defaultSchemaVersion); }

    /// <summary>
    /// Шифрование данных с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] Encrypt(byte[] plaintext, SecureString password, Schema schemaVersion)
    {
      return Encryptor.internalEncrypt(plaintext, password.ToUnsecureString(), schemaVersion);
    }
    /// <summary>
    /// Шифрование данных с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] Encrypt (byte[] plaintext, SecureString password)
    {
      return Encryptor.internalEncrypt(plaintext, password.ToUnsecureString(), _defaultSchemaVersion);
    }
    /// <summary>
    /// Шифрование данных с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] EncryptData(byte[] plaintext, SecureString password, Schema schemaVersion) { return Encryptor.internalEncrypt(plaintext, password.ToUnsecureString(), schemaVersion); }
    /// <summary>
    /// Шифрование данных с усиленным паролем.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    public static byte[] EncryptData(byte[] plaintext, SecureString password) { return Encryptor.internalEncrypt(plaintext, password.ToUnsecureString(), _defaultSchemaVersion); }

    /// <summary>
    /// Шифрование данных.
    /// </summary>
    /// <param name="plaintext">Исходные данные.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Шифровка исходных данных.</returns>
    private static byte[] internalEncrypt(byte[] plaintext, string password, Schema schemaVersion)
    {
      if(plaintext == null || plaintext.Length == 0)
      {
        throw new Exception(string.Format(Resources.ERROR_ENCRYPT_PLAIN_EMPTY, (int)ENERRORCODE.ErrorEncryptDataPlainIsEmpty));
      }

      checkPassword(password, true);

      try
      {
        // Генерация параметров шифрования
        CryptorParameters pars = new CryptorParameters(schemaVersion);
        // unpackCipher casts this byte back to Schema, so it must be the first byte written.
        pars.Schema = new[] { (byte)schemaVersion };
        pars.Opts = new[] { (byte)pars.Options };
        // Fresh salts and IV are drawn on every call, so encrypting the same data twice gives
        // different output. The two salts are separate so the AES and MAC keys differ.
        pars.Salt = generateRandomBytes(8);
        pars.HmacSalt = generateRandomBytes(8);
        // 16 bytes, one AES block, serves as the CBC IV and as the CTR starting counter.
        pars.Iv = generateRandomBytes(16);

        byte[] key = generateKey(pars.Salt, password);

        // The mode comes from the parameters built for schemaVersion. CTR keeps the length; CBC
        // pads to the next multiple of 16, adding 1 to 16 bytes: 20 gives 32, 32 gives 48.
        switch(pars.AesMode)
        {
          case AesMode.CTR: pars.Ciphertext = encryptAesCtrLittleEndianNoPadding(plaintext, key, pars.Iv); break;
          case AesMode.CBC: pars.Ciphertext = encryptAesCbcPkcs7(plaintext, key, pars.Iv); break;
        }

        // Генерация окончательного MAC
        pars.Hmac = generateHmac(password, pars);

        // Формирование шифровки
        List<byte> cipher = new List<byte>();
        // These header bytes are the same ones fed to the MAC. The blob is 34 + ciphertext + 32
        // bytes, e.g. 86 bytes for 20 bytes of input in CTR mode.
        cipher.AddRange(assembleHeader(pars));
        cipher.AddRange(pars.Ciphertext);
        cipher.AddRange(pars.Hmac);

        return cipher.ToArray();
      }
      catch(Exception ex)
      {
        // Wraps errors from key derivation and the AES helpers. The plaintext and password checks
        // above stay unwrapped.
        throw new Exception(string.Format(Resources.ERROR_ENCRYPT_COMMON, (int)ENERRORCODE.ErrorEncryptCommon, ex.Message));
      }
    }
    /// <summary>
    /// Шифрование AES-CBC с Pkcs7 паддингом.
    /// </summary>
    /// <param name="plain">Исходный текст.</param>
    /// <param name="key">Ключ.</param>
    /// <param name="iv">Вектор инициализации.</param>
    /// <returns>Шифровка.</returns>
    private static byte[] encryptAesCbcPkcs7 (byte[] plain, byte[] key, byte[] iv)
    {
      using Aes aes = Aes.Create();
      aes.Mode = CipherMode.CBC;
      aes.Padding = PaddingMode.PKCS7;

      using ICryptoTransform encryptor = aes.CreateEncryptor(key, iv);

      // TransformFinalBlock processes the whole input in one call, including the final padded
      // block.
      byte[] encrypted = encryptor.TransformFinalBlock(plain, 0, plain.Length);

      // Clear wipes the key material held by this instance before it is returned; the using then
      // disposes it.
      aes.Clear();

      return encrypted;
    }
    /// <summary>
    /// Генерация случайной последовательности байт.
    /// </summary>
    /// <param name="length">Длина последовательности.</param>
    /// <returns>Последовательность.</returns>
    private static byte[] generateRandomBytes(int length)
    {
      // Filled with cryptographically strong random bytes, not System.Random.
      byte[] bytes = new byte[length];
      using RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
      rng.GetBytes(bytes);
      return bytes;
    }
  }
}
