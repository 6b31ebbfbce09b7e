using System;
using NoteCrypto;

// Пример: dotnet run --project example -- "my note" "password123"
string note = Encryptor.EncryptNote(args[0], args[1]);
Console.WriteLine(note);
Console.WriteLine((CHECKNOTERESULT)Decryptor.IsNoteEncrypted(note));
Console.WriteLine(Decryptor.GetNoteHash(note));
Console.WriteLine(Decryptor.DecryptNote(note, args[1]));
