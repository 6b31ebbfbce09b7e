/*
 * Holds per-message byte arrays for the schema, options, salts, IV, ciphertext and HMAC plus a
 * header length, and picks the AES mode and options from the schema version in its constructor.
 */
using System;

namespace NoteCrypto
{
  internal class CryptorParameters
  {
    public byte[] Schema;
    public byte[] Opts;
    public byte[] Salt;
    public byte[] HmacSalt;
    public byte[] Iv;
    public byte[] Ciphertext;
    public byte[] Hmac;
    public int HeaderLength;
    public AesMode AesMode;
    public Options Options;

    /// <summary>
    /// Параметры шифрования для версии схемы: V0 - AES-CTR, V1-V3 - AES-CBC.
    /// </summary>
    /// <param name="schema">Версия схемы шифрования.</param>
    public CryptorParameters(Schema schema)
    {
      switch(schema)
      {
        case NoteCrypto.Schema.V0: AesMode = AesMode.CTR; Options = Options.V0; break;
        // V1 and V2 fall through to V3, so all three use CBC with Options.V1.
        case NoteCrypto.Schema.V1:
        case NoteCrypto.Schema.V2:
        case NoteCrypto.Schema.V3: AesMode = AesMode.CBC; Options = Options.V1; break;
        // Any other value, e.g. (Schema)9, throws a plain Exception whose message embeds the
        // numeric error code.
        default: throw new Exception(string.Format(Resources.ERROR_ENCRYPT_SCHEMA, (int)ENERRORCODE.ErrorEncryptUnknownSchema));
      }
    }
  }
}
