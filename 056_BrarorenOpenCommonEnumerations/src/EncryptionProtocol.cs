/*
 * Four values 0 to 3; the last three members reuse Automatic, SSL and TLS.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EncryptionProtocol
    {
        None = 0,
        SSL,
        TLS,
        Automatic,
        DtlsEncryption = Automatic,
        SavePasswordEncryption = SSL,
        TlsEncryption = TLS
    }
}
