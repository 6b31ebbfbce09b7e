using System;
using System.Security.Cryptography;
using System.Text;

namespace NoteCrypto
{
  internal static class Hasher
  {
    /// <summary>
    /// Вычисление MD5-хэша текста в кодировке UTF-8.
    /// </summary>
    /// <param name="text">Текст.</param>
    /// <returns>Хэш: 32 шестнадцатеричных символа в нижнем регистре.</returns>
    public static string HashTextMD5Hex(string text)
    {
      return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
    }
  }
}
