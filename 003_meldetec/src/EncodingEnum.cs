using System.Runtime.InteropServices;

namespace meldetec
{
    /// <summary>
    /// Values match TEncodingEnum one for one, so a cast between the two keeps the meaning;
    /// renumbering either breaks COM clients.
    /// </summary>
    [ComVisible(true)]
    public enum EncodingEnum
    {
        et7BitText = 0,
        et8BitHexadecimal = 1,
        etUCS2Text = 2,
        etISO88591 = 3,
        etISO88595 = 4,
        etISO88598 = 5,
        etWAPPushOrMMS = 6,
        /// <summary>
        /// The encoder's names: WAP client bookmarks travel as hex like etWAPPushOrMMS, and the
        /// three text forms are split and encoded as GSM 7-bit text.
        /// </summary>
        etWAPClientBookmarks = etWAPPushOrMMS,
        et8BitText = 7,
        etASCIIText = 8,
        etEMSText = 9
    }
}
