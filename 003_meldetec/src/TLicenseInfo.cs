/*
 * Holds licence details and checks a serial number against a product id. The constructor decrypts
 * StringToFind with ENCRYPTKEY and splits the result at carriage returns into user name,
 * organization, serial number and additional info, in that order. VerifySerial first rejects a
 * serial equal to any decrypted entry of DisabledSerials. It then decrypts a fixed slice of the
 * serial and tests its trailing checksum character, its product id character and an expiry day
 * count. The date helpers turn the reference constant into the base date for that day count.
 */
namespace meldetec
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class TLicenseInfo
    {
        /// <summary>
        /// Key passed to crypto.asDecrypt both for the stored text and for the serials.
        /// </summary>
        internal const int ENCRYPTKEY = 38712;    
    
        /// <summary>
        /// The slice that VerifySerial decrypts starts after SERIALPREFIXLEN characters and is at
        /// most SERIALNUMBERLEN characters long.
        /// </summary>
        internal const int SERIALPREFIXLEN = 4;    
    
        internal const int SERIALNUMBERLEN = 22;    
    
        /// <summary>
        /// DecodeDate reads this as two-digit year, month and day at positions 2, 4 and 6, and
        /// expiry days are counted from the result.
        /// </summary>
        internal const int VALIDITYREF = 20030712;    
    
        /// <summary>
        /// Field separator value; the constructor uses the literal '\r' instead.
        /// </summary>
        internal const char ENDLINE = '\r'; 
    
        private string FUserName;
        private string FOrganization;
        private string FSerialNumber;
        private string FAdditionalInfo;
        private string StringToFind;
        private string[] DisabledSerials;
        
        /// <summary>
        /// Sums each character code times its 1-based position, wrapping modulo 256 through the
        /// byte cast. Example: "AB" gives 65*1 + 66*2 = 197. A null or empty string gives 0.
        /// </summary>
        public static byte CheckSum(string s)
        {
            int index;
            byte sum = 0;
            int length;
            if (s != null)
            {
                length = s.Length;
            }
            else
            {
                length = 0;
            }
            for (index = 1; index <= length; index++)
            {
                sum = (byte) (sum + index * ((short) s[index - 1]));
            }
            return sum;
        }
        
        public TLicenseInfo()
        {
            this.StringToFind = "";
            this.DisabledSerials = new string[]
            {
                "C4854FBCBE89375759A78F172E3123312833BA86FC9887B849727FF5",
                "C4847C6D82988D04992DECA3ABD7D16E0FE264D6517E43AD053CDB15",
                "C494573C8AA8CF07FD159A4B39C7EDC78D931A8CC160B3FE3BBAD24A",
                "C494573C8AA8CF07FD159A4B39C7EDC78A72C2D0FB0A70C6BF525AE4"
            };
            string rest;
            rest = crypto.asDecrypt(StringToFind, ENCRYPTKEY, TStringEncoding.seNone);
            // Each of the four blocks takes the text up to the next '\r' as one field and removes
            // it together with the separator, so the fields must appear in order. Once one
            // separator is missing, that field and every later one stay empty.
            if (rest.IndexOf('\r') >= 0)
            {
                FUserName = Utils.Copy(rest, 0, rest.IndexOf('\r'));
                rest = rest.Remove(0, rest.IndexOf('\r') + 1);
            }
            else
            {
                FUserName = "";
            }
            if (rest.IndexOf('\r') >= 0)
            {
                FOrganization = Utils.Copy(rest, 0, rest.IndexOf('\r'));
                rest = rest.Remove(0, rest.IndexOf('\r') + 1);
            }
            else
            {
                FOrganization = "";
            }
            if (rest.IndexOf('\r') >= 0)
            {
                FSerialNumber = Utils.Copy(rest, 0, rest.IndexOf('\r'));
                rest = rest.Remove(0, rest.IndexOf('\r') + 1);
            }
            else
            {
                FSerialNumber = "";
            }
            if (rest.IndexOf('\r') >= 0)
            {
                FAdditionalInfo = Utils.Copy(rest, 0, rest.IndexOf('\r'));
                rest = rest.Remove(0, rest.IndexOf('\r') + 1);
            }
            else
            {
                FAdditionalInfo = "";
            }
        }
        
        /// <summary>
        /// Returns true when the checksum and product id match. Data receives the first two ASCII
        /// bytes of the decoded slice, read with BitConverter. Data is 0 for an empty or disabled
        /// serial and once the expiry has passed.
        /// </summary>
        public bool VerifySerial(ushort ProductID, ref ushort Data)
        {
            string serial;
            string decoded;
            byte checkSum;
            char lastChar;
            int index;
            int count;
            int length;
            ushort days;
            DateTime expiry;
            System.Text.Encoding encoding;
            bool result;
            encoding = System.Text.Encoding.ASCII;
            result = false;
            if (FSerialNumber != "")
            {
                if (DisabledSerials != null)
                {
                    count = DisabledSerials.Length;
                }
                else
                {
                    count = 0;
                }
                // Disabled entries are stored as encrypted hex and are decrypted on every call
                // before being compared with the whole serial.
                for (index = 0; index < count; index++)
                {
                    if (FSerialNumber == crypto.asDecrypt(DisabledSerials[index], ENCRYPTKEY, TStringEncoding.seHex))
                    {
                        Data = 0;
                        return result;
                    }
                }
                // Utils.Copy clips the slice, so a serial shorter than prefix plus length gives a
                // shorter or empty slice.
                serial = Utils.Copy(FSerialNumber, SERIALPREFIXLEN, SERIALNUMBERLEN);
                decoded = crypto.asDecrypt(serial, ENCRYPTKEY, TStringEncoding.seHex);
                if (decoded != null)
                {
                    length = decoded.Length;
                }
                else
                {
                    length = 0;
                }
                // The last decoded character holds the checksum of every character before it, and
                // the character at index 2 must equal ProductID.
                lastChar = decoded[length - 1];
                checkSum = CheckSum(Utils.Copy(decoded, 0, length - 1));
                if (checkSum == (byte) lastChar && ProductID == decoded[2])
                {
                    result = true;
                }
                // The expiry day count is stored little-endian in the two characters before the
                // checksum; character codes 10 and 1 give 10 + 256 = 266 days. A count of 0 skips
                // the expiry test.
                days = (ushort) (decoded[length - 3] + (decoded[length - 2] << 8));
                expiry = DecodeDate(VALIDITYREF.ToString());
                expiry = expiry.AddDays(days);
                if (days > 0 && DateTime.Compare(expiry, DateTime.Now) < 0)
                {
                    Data = 0;
                    result = true;
                    return result;
                }
                Data = (ushort) BitConverter.ToInt16(encoding.GetBytes(decoded), 0);
            }
            else
            {
                Data = 0;
            }
            return result;
        }
        
        public string UserName
        {
            get
            {
                return FUserName;
            }
            set
            {
                FUserName = value;
            }
        }
        
        public string Organization
        {
            get
            {
                return FOrganization;
            }
            set
            {
                FOrganization = value;
            }
        }
        
        public string SerialNumber
        {
            get
            {
                return FSerialNumber;
            }
            set
            {
                FSerialNumber = value;
            }
        }
        
        public string AdditionalInfo
        {
            get
            {
                return FAdditionalInfo;
            }
            set
            {
                FAdditionalInfo = value;
            }
        }
        
        /// <summary>
        /// Parses the two characters at p; int.Parse throws on non-digits, and Substring throws if
        /// p + 2 runs past the end.
        /// </summary>
        private ushort TwoDigits(string s, int p)
        {
            return (ushort) int.Parse(s.Substring(p, 2));
        }
        
        /// <summary>
        /// Reads an eight-digit string shaped as year, month and day, takes only the last two year
        /// digits and adds 2000, so the century digits are ignored.
        /// </summary>
        private DateTime DecodeDate(string date)
        {
            return new DateTime(2000 + TwoDigits(date, 2), (int) TwoDigits(date, 4), (int) TwoDigits(date, 6), 0, 0, 0, 0);
        }
    }
}
