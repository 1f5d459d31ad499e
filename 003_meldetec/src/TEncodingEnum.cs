namespace meldetec
{
    /// <summary>
    /// Internal twin of EncodingEnum with the same numbers, kept separate from the COM-visible
    /// type.
    /// </summary>
    internal enum TEncodingEnum
    {
        et7BitText = 0,
        et8BitHexadecimal = 1,
        etUCS2Text = 2,
        etISO88591 = 3,
        etISO88595 = 4,
        etISO88598 = 5,
        etWAPPushOrMMS = 6,
        /// <summary>
        /// Protocol-specific codings that EncodingEnum does not name; numbered past its values so
        /// that a cast from EncodingEnum never lands on them.
        /// </summary>
        et8BitBinary = 10,
        etReserved = 11,
        etSmartMessaging = 12,
        etReservedSM = 13,
        etVCard = 14,
        etVCalendar = 15,
        etVBookmark = 16
    }

    /// <summary>
    /// Selects the basic or extended character table for 7-bit text.
    /// </summary>
    internal enum TGSMAlphabet
    {
        gsmaDefault,
        gsmaExtended 
    }
}
