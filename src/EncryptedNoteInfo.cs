namespace NoteCrypto
{
  internal static class EncryptedNoteInfo
  {
    /// <summary>
    /// Формирование текста зашифрованной заметки: разделитель, хэш, разделитель, шифровка, разделитель.
    /// </summary>
    /// <param name="hash">MD5-хэш исходного текста.</param>
    /// <param name="cipher">Шифровка.</param>
    /// <returns>Текст заметки.</returns>
    public static string ToText(string hash, string cipher)
    {
      return Resources.SEPARATOR + hash + Resources.SEPARATOR + cipher + Resources.SEPARATOR;
    }
  }
}
