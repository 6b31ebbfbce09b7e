/*
 * Declares the enums for version and schema selectors, HMAC and PBKDF2 hash choices, and error
 * codes for encryption, decryption and hashing, each error set in its own numeric range.
 */
namespace NoteCrypto
{
    /// <summary>
    /// List of options
    /// </summary>
    public enum Options : short
    {
        V0 = 0x00,
        V1 = 0x01
    }

    public enum Schema : short
    {
        V0 = 0,
        V1 = 1,
        V2 = 2,
        V3 = 3
    }


    /// <summary>
    /// List of HMAC algorithm support
    /// </summary>
    public enum HmacAlgorithm : short
    {
        SHA1 = 0,
        SHA256 = 1
    }

    /// <summary>
    /// SHA1, with value 0, is the only member here.
    /// </summary>
    public enum Pbkdf2Prf:short
    {
        SHA1 = 0
    }

    /// <summary>
    /// Codes count up implicitly from 0, so ErrorEncryptCommon is 11 and the file codes run 12 to
    /// 16; inserting a member shifts every later value.
    /// </summary>
    public enum ENERRORCODE
    {
        ErrorEncryptNoteSourceIsEmpty = 0,
        ErrorEncryptDataPlainIsEmpty,
        ErrorEncryptDataKeyIsEmpty,
        ErrorEncryptDataIVIsEmpty,
        ErrorEncryptDataHMACKeyIsEmpty,
        ErrorEncryptDataHMACSaltIsEmpty,
        ErrorEncryptDataSaltIsEmpty,
        ErrorEncryptPasswordIsEmpty,
        ErrorEncryptPasswordTooBig,
        ErrorEncryptPasswordTooSmall,
        ErrorEncryptUnknownSchema,
        ErrorEncryptCommon,

        ErrorEncryptFilePlainIsEmpty,
        ErrorEncryptFilePlainNotExists,
        ErrorEncryptFilePlainTooLarge,
        ErrorEncryptFileCipherIsEmpty,
        ErrorEncryptFileCommon
    }

    /// <summary>
    /// Starting at 100 keeps these apart from the encryption codes; ErrorDecryptBase64Convert lands
    /// on 114 and ErrorDecryptNoteIntegrity on 115.
    /// </summary>
    public enum DECERRORCODE
    {
        ErrorDecryptNoteIsEmpty = 100,
        ErrorDecryptDataCipherIsEmpty,
        ErrorDecryptDataKeyIsEmpty,
        ErrorDecryptDataHMACKeyIsEmpty,
        ErrorDecryptPasswordIsEmpty,
        ErrorDecryptPasswordTooBig,
        ErrorDecryptPasswordTooSmall,
        ErrorDecryptWrongFormat,
        ErrorDecryptCommon,

        ErrorDecryptFileCipherIsEmpty,
        ErrorDecryptFileCipherNotExists,
        ErrorDecryptFileCipherWrongExtension,
        ErrorDecryptFilePlainIsEmpty,
        ErrorDecryptFileCommon,

        ErrorDecryptBase64Convert,
        ErrorDecryptNoteIntegrity
    }

    /// <summary>
    /// Runs from 300 to 306, so the wrapper codes for data, text and file are 304, 305 and 306.
    /// </summary>
    public enum HASHERRORCODE
    {
        ErrorHashDataIsEmpty = 300,
        ErrorHashTextIsEmpty,
        ErrorHashFileIsEmpty,
        ErrorHashFileNotExists,

        /* Wrapper error function*/
        ErrorHashDataCommon,
        ErrorHashTextCommon,
        ErrorHashFileCommon,
    }
}
