/*
 * Checks text notes: a round trip with a newline, recognition as encrypted, MD5 hash extraction,
 * and the results for plain text, a wrong password and an empty note.
 */
using System;

namespace NoteCrypto.Tests
{
  public class NoteTests
  {
    private const string Password = "password123";

    [Fact]
    public void NoteRoundTripsAndIsRecognised()
    {
      string text = "Привет,\nмир";
      string note = Encryptor.EncryptNote(text, Password);

      Assert.Equal(text, Decryptor.DecryptNote(note, Password));
      Assert.Equal((int)CHECKNOTERESULT.OK, Decryptor.IsNoteEncrypted(note));
      // Plain text yields TOKENS_NOT_FOUND instead of throwing.
      Assert.Equal((int)CHECKNOTERESULT.TOKENS_NOT_FOUND, Decryptor.IsNoteEncrypted(text));
    }

    [Fact]
    public void NoteHashIsMd5OfItsText()
    {
      // The hash is MD5 of the plain text, readable without the password; text without the note
      // separators gives null.
      Assert.Equal("5d8925676647adfcc9ab893add63e5de", Decryptor.GetNoteHash(Encryptor.EncryptNote("hello", Password)));
      Assert.Null(Decryptor.GetNoteHash("hello"));
    }

    [Fact]
    public void NoteErrors()
    {
      // A wrong password returns null, whereas text that is not a note throws.
      Assert.Null(Decryptor.DecryptNote(Encryptor.EncryptNote("hello", Password), "wrong password"));
      Assert.Equal("Неверный формат заметки или вид алгоритма расшифровки.", Assert.Throws<Exception>(() => Decryptor.DecryptNote("hello", Password)).Message);
      Assert.Equal("Не указана заметка для шифрования.", Assert.Throws<Exception>(() => Encryptor.EncryptNote("", Password)).Message);
    }
  }
}
