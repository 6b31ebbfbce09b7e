using System;
using System.IO;
using System.Security.Cryptography;

namespace NoteCrypto
{
  public class Wipe
  {
    /// <summary>
    /// Надежное удаление файла.
    /// </summary>
    /// <param name="filename">Имя файла.</param>
    /// <param name="timesToWrite">Число итераций перезаписи файла.</param>
    public static void WipeFile(string filename, int timesToWrite)
    {
      try
      {
        // A missing file is not an error; nothing happens. Attributes are reset first so read-only
        // files can be opened for writing and then deleted.
        if(File.Exists(filename))
        {
          //установка аттрибутов нормальный
          File.SetAttributes(filename, FileAttributes.Normal);
          //определяем количество секторов в файле
          double sectors = Math.Ceiling(new FileInfo(filename).Length / 512.0);
          //создаем буфер
          byte[] dummyBuffer = new byte[512];
          //создаем поток криптографических чисел
          using RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
          //открываем поток на запись
          using FileStream inputStream = new FileStream(filename, FileMode.Open);
          // Each pass rewrites from offset 0 in 512-byte blocks, so a 1000-byte file takes 2
          // blocks and receives 1024 bytes. An empty file or timesToWrite ≤ 0 writes nothing, but
          // the file is still truncated and deleted.
          for(int currentPass = 0; currentPass < timesToWrite; currentPass++)
          {
            inputStream.Position = 0;
            //проходим по секторам файла и забиваем рандомными цифрами
            for(int sectorsWritten = 0; sectorsWritten < sectors; sectorsWritten++)
            {
              //заполняем рандомным числами
              rng.GetBytes(dummyBuffer);
              //записываем в поток
              inputStream.Write(dummyBuffer, 0, dummyBuffer.Length);
            }
          }
          //усекаем поток до нуля
          inputStream.SetLength(0);
          // The stream holds the file open, so it must close before the timestamps are set and the
          // file deleted.
          inputStream.Close();
          DateTime dt = new DateTime(2037, 1, 1, 0, 0, 0);
          //подменяем время создания
          File.SetCreationTime(filename, dt);
          //подменяем время последнего доступа
          File.SetLastAccessTime(filename, dt);
          //подменяем время последней записи
          File.SetLastWriteTime(filename, dt);
          // The UTC setters run last, so they determine the stored timestamps.
          File.SetCreationTimeUtc(filename, dt);
          File.SetLastAccessTimeUtc(filename, dt);
          File.SetLastWriteTimeUtc(filename, dt);
          File.Delete(filename);
        }
      }
      catch
      {
        //ошибка передается вызывающему: файл мог остаться не удаленным
        throw;
      }
    }
  }
}
