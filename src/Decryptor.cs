using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace NoteCrypto
{
  /// <summary>
  /// Decryption entry points for files, notes, text and raw bytes. All of them go through
  /// internalDecrypt, which checks the MAC before decrypting.
  /// </summary>
  public class Decryptor : Cryptor
  {
    /// <summary>
    /// Расшифровка файла (при расшифровке файла используется только папраметры алгоритма шифрования. Хэширование больше не выполняется).
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <param name="plainFile">Полный путь к расшифрованному файлу.</param>
    /// <param name="password">Пароль.</param>
    /// <param name="move">Флаг удаления исходного файла после завершения операции.</param>
    public static void DecryptFile (string cipherFile, string plainFile, string password, bool move)
    {
      // These checks and checkPassword run outside the try, so their messages reach the caller
      // unwrapped.
      if(string.IsNullOrEmpty(cipherFile)) throw new Exception(string.Format(Resources.ERROR_DECRYPT_FILE_CIPHER_EMPTY, (int)DECERRORCODE.ErrorDecryptFileCipherIsEmpty));
      if(!File.Exists(cipherFile)) throw new Exception(string.Format(Resources.ERROR_DECRYPT_FILE_CIPHER_NOTEXISTS, (int)DECERRORCODE.ErrorDecryptFileCipherNotExists, cipherFile));
      if(string.IsNullOrEmpty(plainFile)) throw new Exception(string.Format(Resources.ERROR_DECRYPT_FILE_PLAIN_EMPTY, (int)DECERRORCODE.ErrorDecryptFilePlainIsEmpty));

      checkPassword(password, false);

      try
      {
        // Считываем файл полностью в память
        byte[] cipher = File.ReadAllBytes(cipherFile);
        // Расшифровка
        byte[] plain = Decryptor.Decrypt(cipher, password);
        // Записываем
        File.WriteAllBytes(plainFile, plain);

        // The wipe runs only after the write returns, so a failure while reading, decrypting or
        // writing leaves the cipher file in place.
        if(move)
          Wipe.WipeFile(cipherFile, 1);
      }
      catch(Exception ex)
      {
        // Wraps every failure from the block, including messages internalDecrypt has already
        // wrapped.
        throw new Exception(string.Format(Resources.ERROR_DECRYPT_FILE_COMMON, (int)DECERRORCODE.ErrorDecryptFileCommon, ex.Message));
      }
    }
    /// <summary>
    /// Расшифрование файла с безопасным удалением шифруемого.
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <param name="plainFile">Полный путь к расшифрованному файлу.</param>
    /// <param name="password">Пароль.</param>
    public static void DecryptFile (string cipherFile, string plainFile, string password) { DecryptFile(cipherFile, plainFile, password, true); }
    /// <summary>
    /// Расшифрование файла с расширением "file.txt.enc" с безопасным удалением шифруемого.
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <param name="password">Пароль.</param>
    public static void DecryptFile (string cipherFile, string password)
    {
      // A case-insensitive exact match on the last extension. "file.txt.enc" then becomes
      // "file.txt" through GetPlainName.
      if(Path.GetExtension(cipherFile).ToUpper() != "." + Resources.EXT_CIPHER.ToUpper())
        throw new Exception(string.Format(Resources.ERROR_DECRYPT_FILE_CIPHER_WRONGEXT, (int)DECERRORCODE.ErrorDecryptFileCipherWrongExtension, Resources.EXT_CIPHER));
      string plainFile = GetPlainName(cipherFile);
      DecryptFile(cipherFile, plainFile, password, true);
    }
    /// <summary>
    /// Получить полный путь к расшифровываемому файлу.
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <returns></returns>
    public static string GetPlainName (string cipherFile)
    {
      if(string.IsNullOrEmpty(cipherFile)) return null;
      // Drops only the last extension, reversing Encryptor.GetCipherName: "C:\notes\a.txt.enc"
      // gives "C:\notes\a.txt".
      return Path.Combine(Path.GetDirectoryName(cipherFile), Path.GetFileNameWithoutExtension(cipherFile));
    }
    /// <summary>
    /// Проверка файла на зашифрованность.
    /// </summary>
    /// <param name="checkFile">Проверяемый файл.</param>
    /// <returns>Логическое значение результата проверки.</returns>
    public static bool IsCipher (string checkFile)
    {
      // Uses Contains rather than equality, so any extension that includes the cipher extension
      // text matches, ignoring case.
      return Path.GetExtension(checkFile).ToUpper().Contains(Resources.EXT_CIPHER.ToUpper());
    }
    /// <summary>
    /// Расшифровка файла (при расшифровке файла используется только папраметры алгоритма шифрования. Хэширование больше не выполняется).
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <param name="plainFile">Полный путь к расшифрованному файлу.</param>
    /// <param name="password">Пароль.</param>
    /// <param name="move">Флаг удаления исходного файла после завершения операции.</param>
    public static void DecryptFile (string cipherFile, string plainFile, SecureString password, bool move)
    {
      DecryptFile(cipherFile, plainFile, password.ToUnsecureString(), move);
    }
    /// <summary>
    /// Расшифрование файла с безопасным удалением шифруемого.
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <param name="plainFile">Полный путь к расшифрованному файлу.</param>
    /// <param name="password">Пароль.</param>
    public static void DecryptFile (string cipherFile, string plainFile, SecureString password)
    {
      DecryptFile(cipherFile, plainFile, password, true);
    }
    /// <summary>
    /// Расшифрование файла с расширением "file.txt.enc" с безопасным удалением шифруемого.
    /// </summary>
    /// <param name="cipherFile">Полный путь к файлу для расшифровки.</param>
    /// <param name="password">Пароль.</param>
    public static void DecryptFile (string cipherFile, SecureString password)
    {
      DecryptFile(cipherFile, password.ToUnsecureString());
    }

    /// <summary>
    /// Проверка зашифрованной заметки на стадии токенов.
    /// </summary>
    /// <param name="note">Зашифрованная заметка.</param>
    /// <returns>Код результата проверки.</returns>
    public static int IsNoteEncrypted(string note)
    {
      try
      {
        // Only the count of TOKEN matches is checked, not their positions. A null note or a regex
        // failure gives ERROR_CHECKING.
        MatchCollection matches = Regex.Matches(note, Resources.TOKEN);
        if(matches.Count != 3)
          return (int)CHECKNOTERESULT.TOKENS_NOT_FOUND;
      }
      catch
      {
        return (int)CHECKNOTERESULT.ERROR_CHECKING;
      }

      return (int)CHECKNOTERESULT.OK;
    }
    /// <summary>
    /// Извлечение MD5-хэша исходного текста из шифртекста (если присутствует).
    /// </summary>
    /// <param name="encryptedNote">Шифротекст.</param>
    /// <returns>MD5-хэш или <c>null</c>.</returns>
    public static string GetNoteHash(string encryptedNote)
    {
      string hash = "";

      // Any nonzero check result means failure here.
      if(string.IsNullOrEmpty(encryptedNote) || IsNoteEncrypted(encryptedNote) > (int)CHECKNOTERESULT.OK) return null;

      try
      {
        MatchCollection tokensCol = Regex.Matches(encryptedNote, Regex.Escape(Resources.SEPARATOR));
        if(tokensCol.Count != 3)
          throw new Exception(string.Format(Resources.ERROR_DECRYPT_NOTE_FORMAT, (int)DECERRORCODE.ErrorDecryptWrongFormat));
        // Takes the text between the first and second separators. With a 3-char separator at 0 and
        // again at 35, this takes 32 chars from index 3.
        hash = encryptedNote.Substring(tokensCol[0].Index + Resources.SEPARATOR.Length, tokensCol[1].Index - tokensCol[0].Index - Resources.SEPARATOR.Length);
      }
      catch
      {
        return null;
      }

      return hash;
    }
    /// <summary>
    /// Расшифровка заметки.
    /// </summary>
    /// <param name="encryptedNote">Шифротекст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходная заметка.</returns>
    public static string DecryptNote(string encryptedNote, string password)
    {
      if(string.IsNullOrEmpty(encryptedNote)) throw new Exception(string.Format(Resources.ERROR_DECRYPT_NOTE_EMPTY, (int)DECERRORCODE.ErrorDecryptNoteIsEmpty));

      checkPassword(password, false);

      // The separator is escaped, so it matches as literal text. Text before the first and after
      // the third separator is ignored.
      MatchCollection tokensCol = Regex.Matches(encryptedNote, Regex.Escape(Resources.SEPARATOR));
      if(tokensCol.Count != 3)
        throw new Exception(string.Format(Resources.ERROR_DECRYPT_NOTE_FORMAT, (int)DECERRORCODE.ErrorDecryptWrongFormat));
      //Получение шифровки
      string cipher = encryptedNote.Substring(tokensCol[1].Index + Resources.SEPARATOR.Length, tokensCol[2].Index - tokensCol[1].Index - Resources.SEPARATOR.Length);

      // The MD5 part between the first two separators is not used on this path.
      return Decryptor.Decrypt(cipher, password);
    }
    /// <summary>
    /// Расшифровка заметки с усиленным паролем.
    /// </summary>
    /// <param name="encryptedNote">Шифротекст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходная заметка.</returns>
    public static string DecryptNote(string encryptedNote, SecureString password)
    {
      return DecryptNote(encryptedNote, password.ToUnsecureString());
    }

    /// <summary>
    /// Расшифровка заметки.
    /// </summary>
    /// <param name="ciphertext">Шифротекст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходная заметка.</returns>
    public static string Decrypt(string ciphertext, string password)
    {
      if(string.IsNullOrEmpty(ciphertext)) throw new Exception(string.Format(Resources.ERROR_DECRYPT_CIPHER_EMPTY, (int)DECERRORCODE.ErrorDecryptDataCipherIsEmpty));

      byte[] cipher = null;
      try
      {
        // The outer blob is Base64 text; any decoding failure is replaced by the single
        // ERROR_DECRYPT_BASE64 message.
        cipher = Convert.FromBase64String(ciphertext);
      }
      catch
      {
        throw new Exception(string.Format(Resources.ERROR_DECRYPT_BASE64, (int)DECERRORCODE.ErrorDecryptBase64Convert));
      }

      byte[] plain = internalDecrypt(cipher, password);

      // null covers both a MAC mismatch and an empty decrypted result, so callers cannot tell
      // these apart.
      if(plain == null || plain.Length == 0) return null;

      return Encoding.UTF8.GetString(plain);
    }
    /// <summary>
    /// Расшифровка заметки.
    /// </summary>
    /// <param name="ciphertext">Шифротекст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходная заметка.</returns>
    public static string DecryptText(string ciphertext, string password) { return Decrypt(ciphertext, password); }
    /// <summary>
    /// Расшифровка заметки с усиленным паролем.
    /// </summary>
    /// <param name="ciphertext">Шифротекст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходная заметка.</returns>
    public static string Decrypt(string ciphertext, SecureString password) { return Decrypt(ciphertext, password.ToUnsecureString()); }
    /// <summary>
    /// Расшифровка заметки с усиленным паролем.
    /// </summary>
    /// <param name="ciphertext">Шифротекст.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходная заметка.</returns>
    public static string DecryptText(string ciphertext, SecureString password) { return Decrypt(ciphertext, password.ToUnsecureString()); }

    /// <summary>
    /// Расшифровка данных.
    /// </summary>
    /// <param name="cipher">Шифровка.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходные данные.</returns>
    public static byte[] Decrypt(byte[] cipher, string password)
    {
      return internalDecrypt(cipher, password);
    }
    /// <summary>
    /// Расшифровка данных.
    /// </summary>
    /// <param name="cipher">Шифровка.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходные данные.</returns>
    public static byte[] DecryptData(byte[] cipher, string password) { return internalDecrypt(cipher, password); }
    /// <summary>
    /// Расшифровка данных с усиленным паролем.
    /// </summary>
    /// <param name="cipher">Шифровка.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходные данные.</returns>
    public static byte[] Decrypt(byte[] cipher, SecureString password)
    {
      return internalDecrypt(cipher, password.ToUnsecureString());
    }
    /// <summary>
    /// Расшифровка данных с усиленным паролем.
    /// </summary>
    /// <param name="cipher">Шифровка.</param>
    /// <param name="password">Пароль.</param>
    /// <returns>Исходные данные.</returns>
    public static byte[] DecryptData(byte[] cipher, SecureString password) { return internalDecrypt(cipher, password.ToUnsecureString()); }

    private static byte[] internalDecrypt(byte[] cipher, string password)
    {
      if(cipher == null || cipher.Length == 0) throw new Exception(string.Format(Resources.ERROR_DECRYPT_CIPHER_EMPTY, (int)DECERRORCODE.ErrorDecryptDataCipherIsEmpty));

      checkPassword(password, false);

      try
      {
        // Blobs shorter than 66 bytes (34 header plus 32 MAC) make GetRange throw, and the catch
        // below reports that as ERROR_DECRYPT_COMMON.
        CryptorParameters pars = Decryptor.unpackCipher(cipher);

        // Проверка подлинности при помощи Encrypt-then-MAC
        if(!hmacIsValid(password, pars))
        {
          // A wrong password and altered data both end here, returning null instead of throwing.
          // No decryption is attempted, so CBC padding is only checked on data whose MAC matched.
          return null;
        }

        // The AES key is derived only after the MAC passes. A rejected attempt costs one PBKDF2
        // run, an accepted one costs two.
        byte[] key = generateKey(pars.Salt, password);
        byte[] plain = new byte[0];

        switch(pars.AesMode)
        {
          // CTR reuses the encrypt routine because XOR with the same keystream undoes itself.
          case AesMode.CTR: plain = encryptAesCtrLittleEndianNoPadding(pars.Ciphertext, key, pars.Iv); break;
          case AesMode.CBC: plain = decryptAesCbcPkcs7(pars.Ciphertext, key, pars.Iv); break;
        }

        return plain;
      }
      catch(Exception ex)
      {
        throw new Exception(string.Format(Resources.ERROR_DECRYPT_COMMON, (int)DECERRORCODE.ErrorDecryptCommon, ex.Message));
      }
    }
    /// <summary>
    /// Расшифрование AES-CBC с Pkcs7 паддингом.
    /// </summary>
    /// <param name="encrypted">Шифровка.</param>
    /// <param name="key">Ключ.</param>
    /// <param name="iv">Вектор инициализации.</param>
    /// <returns>Расшифровка.</returns>
    private static byte[] decryptAesCbcPkcs7 (byte[] encrypted, byte[] key, byte[] iv)
    {
      using Aes aes = Aes.Create();
      aes.Mode = CipherMode.CBC;
      aes.Padding = PaddingMode.PKCS7;

      using ICryptoTransform decryptor = aes.CreateDecryptor(key, iv);

      // PKCS7 padding is stripped here; a malformed pad throws CryptographicException.
      byte[] plain = decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);

      aes.Clear();

      return plain;
    }

    private static CryptorParameters unpackCipher (byte[] cipher)
    {
      List<byte> cipherlist = new List<byte>();
      cipherlist.AddRange(cipher);
      int pos = 0;

      // Выделение параметров шифрования
      CryptorParameters pars = new CryptorParameters((Schema)cipherlist[0]);
      // The first byte is read twice: cast to Schema for the constructor, and kept as a raw byte
      // so the MAC covers it.
      pars.Schema = cipherlist.GetRange(0, 1).ToArray();
      pos++;
      pars.Opts = cipherlist.GetRange(1, 1).ToArray();
      pos++;
      pars.Salt = cipherlist.GetRange(pos, 8).ToArray();
      pos += pars.Salt.Length;
      pars.HmacSalt = cipherlist.GetRange(pos, 8).ToArray();
      pos += pars.HmacSalt.Length;
      pars.Iv = cipherlist.GetRange(pos, 16).ToArray();
      pos += pars.Iv.Length;
      // HeaderLength is 34. For example, a 100-byte blob gives 100 - 32 - 34 = 34 bytes of
      // ciphertext, and its last 32 bytes are the MAC.
      pars.HeaderLength = pos;
      // Шифртекст без окончательного MAC
      pars.Ciphertext = cipherlist.GetRange(pos, cipherlist.Count - 32 - pars.HeaderLength).ToArray();
      pos += pars.Ciphertext.Length;
      // Окончательный MAC
      pars.Hmac = cipherlist.GetRange(pos, 32).ToArray();

      return pars;
    }
    private static bool hmacIsValid(string password, CryptorParameters pars)
    {
      // The MAC is recomputed over the header and ciphertext exactly as stored, so a change to any
      // of those bytes, or to the MAC, fails the check.
      byte[] calcHmac = generateHmac(password, pars);

      if(calcHmac.Length != pars.Hmac.Length) return false;

      for(int i=0; i<pars.Hmac.Length; i++)
      {
        if(calcHmac[i] != pars.Hmac[i])
        {
          return false;
        }
      }
      return true;
    }
  }
}
