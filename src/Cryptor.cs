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
}
