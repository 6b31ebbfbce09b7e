/*
 * Runs file encryption inside a fresh temporary folder that Dispose deletes. Covers encryption to
 * a .ENC sibling that removes the plain file and the reverse step, explicit output paths with the
 * flag false keeping their sources, and the name helpers. Also checks the messages for a wrong
 * extension, a missing file and an oversized file, and that WipeFile on a locked file throws
 * IOException.
 */
using System;
using System.IO;

namespace NoteCrypto.Tests
{
  public class FileTests : IDisposable
  {
    private const string Password = "password123";
    /// <summary>
    /// xUnit creates a new instance per test, so each test gets its own subdirectory.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private readonly byte[] content = { 10, 20, 30, 40 };

    public void Dispose() { Directory.Delete(folder, true); }

    [Fact]
    public void EncryptFileWipesPlainAndDecryptFileBringsItBack()
    {
      string plain = Path.Combine(folder, "note.txt");
      File.WriteAllBytes(plain, content);

      // The two-argument overload derives the cipher name itself and removes the plain file.
      Encryptor.EncryptFile(plain, Password);
      string cipher = Encryptor.GetCipherName(plain);
      Assert.True(File.Exists(cipher));
      Assert.False(File.Exists(plain));

      Decryptor.DecryptFile(cipher, Password);
      Assert.Equal(content, File.ReadAllBytes(plain));
      Assert.False(File.Exists(cipher));
    }

    [Fact]
    public void ExplicitPathsKeepTheirSources()
    {
      string plain = Path.Combine(folder, "a.bin"), cipher = Path.Combine(folder, "b.bin"), plainOut = Path.Combine(folder, "c.bin");
      File.WriteAllBytes(plain, content);

      Encryptor.EncryptFile(plain, cipher, Password, false);
      Decryptor.DecryptFile(cipher, plainOut, Password, false);

      Assert.True(File.Exists(plain));
      Assert.True(File.Exists(cipher));
      Assert.Equal(content, File.ReadAllBytes(plainOut));
    }

    [Fact]
    public void CipherAndPlainNames()
    {
      string plain = Path.Combine(folder, "note.txt");
      string cipher = Encryptor.GetCipherName(plain);

      Assert.Equal(plain + ".ENC", cipher);
      Assert.Equal(plain, Decryptor.GetPlainName(cipher));
      Assert.True(Decryptor.IsCipher(cipher));
      Assert.False(Decryptor.IsCipher(plain));
    }

    [Fact]
    public void FileErrors()
    {
      string plain = Path.Combine(folder, "note.txt");
      Assert.Equal("Файл шифровки должен иметь расширение ENC.", Assert.Throws<Exception>(() => Decryptor.DecryptFile(plain, Password)).Message);
      Assert.Equal("Файл " + plain + " не найден.", Assert.Throws<Exception>(() => Encryptor.EncryptFile(plain, Password)).Message);

      // Sets the length to 50 MiB, 52428800 bytes, without writing content; the expected message
      // shows that a file of exactly the limit is already rejected.
      using(FileStream stream = File.Create(plain)) stream.SetLength(50 * 1024 * 1024);
      Assert.Equal("Размер 52428800 файла " + plain + " превышает максимально допустимый 52428800.", Assert.Throws<Exception>(() => Encryptor.EncryptFile(plain, Password)).Message);
      // FileShare.None keeps an exclusive handle open, so WipeFile must surface an IOException
      // rather than a plain Exception.
      using(FileStream locked = new FileStream(plain, FileMode.Open, FileAccess.Read, FileShare.None))
        Assert.Throws<IOException>(() => Wipe.WipeFile(plain, 1));
    }
  }
}
