/*
 * Lists internal string encodings: none, Base64 or hex, with seNone as 0 and default.
 */
namespace meldetec
{
    internal enum TStringEncoding
    {
        seNone = 0,
        seBase64 = 1,
        seHex = 2
    }
}
