/*
 * Provides helpers for strings, numbers, byte arrays and timing, most of them thin wrappers over
 * .NET calls. The parse helpers return a caller-given default instead of throwing. Both Copy
 * overloads clip their range to the length that is available.
 */
namespace meldetec
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal static class Utils
    {
        internal static string IntToStr(int Value)
        {
            return Value.ToString();
        }
        
        internal static int StrToIntDef(string text, int @default)
        {
            try
            {
                return int.Parse(text, System.Globalization.NumberStyles.Integer);
            }
            catch
            {
                return @default;
            };
        }
        
        /// <summary>
        /// digits is the minimum width, padded with zeros: IntToHex(255, 4) gives "00FF", and -1
        /// prints as "FFFFFFFF".
        /// </summary>
        internal static string IntToHex(int value, int digits)
        {
            return value.ToString("X" + digits.ToString());
        }

        internal static int HexToIntDef(string text, int @default)
        {
            try
            {
                return int.Parse(text, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return @default;
            };
        }
        
        /// <summary>
        /// Pads with '\0' or truncates to exactly l characters, treating null as empty.
        /// </summary>
        internal static void SetLength(ref string s, int l)
        {
            s = (s ?? "").PadRight(l, '\0').Substring(0, l);
        }
        
        /// <summary>
        /// Reallocates only when the length differs, keeping the first min(l, old length) bytes;
        /// any extra bytes start as zero.
        /// </summary>
        internal static void SetLength(ref byte[] s, int l)
        {
            int oldLength;
            if (s != null)
            {
                oldLength = s.Length;
            } else
            {
                oldLength = 0;
            };
            if (s == null || oldLength != l)
            {
                byte[] buffer = new byte[l];
                if (oldLength > 0)
                {
                    System.Array.Copy(s, buffer, Math.Min(l, oldLength));
                };
                s = buffer;
            }
        }
        
        /// <summary>
        /// Derived from DateTime.Now.Ticks, so it follows the local clock; the cast to int keeps
        /// only the low 32 bits.
        /// </summary>
        internal static int GetTickCount() 
        {
            return (int) (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
        }
        
        /// <summary>
        /// Spins with Thread.Sleep(0) yields until the Stopwatch has counted the requested
        /// microseconds. With a Frequency of 10000000, 500 microseconds is 5000 ticks. This gives
        /// finer resolution than Thread.Sleep and keeps the CPU busy while it waits.
        /// </summary>
        internal static void Sleep(int microseconds)
        {
            Stopwatch stopwatch;
            int time;
            stopwatch = new Stopwatch();
            stopwatch.Start();
            time = (int) (microseconds * Stopwatch.Frequency / 1000000);
            while (stopwatch.ElapsedTicks < time)
            {
                Thread.Sleep(0);
            }
            stopwatch.Stop();
        }
        
        /// <summary>
        /// Clips to the end of text: Copy("abc", 1, 10) gives "bc", and a pos at or past the end,
        /// or a length of zero or less, gives an empty string.
        /// </summary>
        internal static string Copy(string text, int pos, int length)
        {
            string result;
            if (Math.Min(length, text.Length - pos) <= 0)
            {
                result = "";
            }
            else
            {
                result = text.Substring(pos, Math.Min(length, text.Length - pos));
            }
            return result;
        }
        
        /// <summary>
        /// Clips the same way for arrays and sizes the result with SetLength.
        /// </summary>
        internal static byte[] Copy(byte[] source, int pos, int length)
        {
            byte[] result = default(byte[]);
            SetLength(ref result, Math.Min(length, source.Length - pos));
            System.Array.Copy(source, pos, result, 0, Math.Min(length, source.Length - pos));
            return result;
        }
        
        internal static int Position(string substring, string text)
        {
            return text.IndexOf(substring);
        }
        
        internal static string Trim(string text)
        {
            return text.Trim();
        }
        
        internal static string Lowercase(string text)
        {
            return text.ToLower();
        }
        
        internal static string Uppercase(string text)
        {
            return text.ToUpper();
        }
        
        /// <summary>
        /// Maps null to an empty string; because it is an extension method, it can be called on a
        /// null reference.
        /// </summary>
        internal static string CheckForNull(this string text)
        {
            string result;
            if (string.IsNullOrEmpty(text))
            {
                result = "";
            }
            else
            {
                result = text;
            }
            return result;
        }
        
        /// <summary>
        /// Swaps the two bytes: 0x1234 becomes 0x3412.
        /// </summary>
        internal static ushort ChangeByteOrderWord(ushort w)
        {
            ushort result;
            result = (byte) w;
            result = (ushort) (result << 8);
            w = (ushort) (w >> 8);
            return (ushort) (result + (byte) w);
        }
        
        /// <summary>
        /// Reverses all four bytes: 0x12345678 becomes 0x78563412.
        /// </summary>
        internal static uint ChangeByteOrderLongWord(uint lw)
        {
            uint result;
            result = (byte) lw;
            result <<= 8;
            lw >>= 8;
            result += (byte) lw;
            result <<= 8;
            lw >>= 8;
            result += (byte) lw;
            result <<= 8;
            lw >>= 8;
            return result + (byte) lw;
        }
        
        /// <summary>
        /// Returns a value from 0 to range - 1, using a new Random on every call.
        /// </summary>
        internal static int RandomInRange(int range)
        {
            System.Random random;
            random = new System.Random();
            return random.Next(range);
        }
        
        internal static void Randomize()
        {}
    }
}
