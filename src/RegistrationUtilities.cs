/*
 * Builds and checks registration codes. getHardwareCode reads the motherboard serial through WMI
 * and formats it as three dash-separated groups of four characters. generateCounterCode checks
 * that a 19-character product key is self-consistent: the first eight characters are kept, and the
 * remaining eight are derived from them through arithmetic passed through specialNumber. If the
 * key checks out, the method combines it with a 14-character offline code to produce a numeric
 * counter code. nonSecureKeyCheck applies the same derivation to a 16-character key without
 * dashes. No state is shared between calls.
 */
using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Security.Policy;

namespace PeCODPro
{
    static class RegistrationUtilities
    {
        /// <summary>
        /// If the query returns several boards, the last serial wins; if it returns none, x stays
        /// empty and is padded entirely from z. Any exception, such as a null SerialNumber or WMI
        /// being unavailable, yields the fixed fallback code.
        /// </summary>
        public static string getHardwareCode()
        {
            string x = "", y = "error: could not find code";
            try
            {
                ManagementObjectSearcher win32Bios = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard");
                foreach (ManagementObject share in win32Bios.Get())
                {
                    x = share["SerialNumber"].ToString();
                }
                x = x.ToUpper();
                x.Replace('0', 'T');
                x.Replace('1', 'J');
                x.Replace('O', 'D');
                x.Replace('Q', 'F');
                string[] z = { "G", "J", "M", "T", "F", "L", "R", "5", "1", "G", "5", "Y", "T" };
                // Short serials are padded from the start of z; for example "ABC123456" becomes
                // "ABC123456GJM" and then "ABC1-2345-6GJM". Serials of 12 or more characters are
                // cut to their first 12 at the next step.
                if (x.Length < 12)
                {
                    var c = x.Length;
                    int zp = 0;
                    for (int i = c; i < 12; i++)
                    {
                        x += z[zp];
                        zp++;
                    }
                }
                y = x.Substring(0, 4) + "-" + x.Substring(4, 4) + "-" + x.Substring(8, 4);
            }
            catch (Exception)
            {
                y = "GJMT-FLR5-1G5Y";
            }
            return y;
        }

        /// <summary>
        /// Converts the last character of given to its UTF-16 code, not its digit value, so "124"
        /// ends in '4' and yields "52". Digit characters map to 48–57, so callers always get a
        /// two-digit string for digit input. An empty string throws.
        /// </summary>
        private static string specialNumber(string given)
        {
            int num = Convert.ToInt32(given[(given).Count() - 1]);
            if (num <= 1)
                num = 2;
            return num.ToString();
        }

        /// <summary>
        /// Returns either the counter code or a message starting with "Error:", so callers must
        /// tell them apart by content. The key must be 19 characters with dashes at positions 4, 9
        /// and 14.
        /// </summary>
        public static string generateCounterCode(string givenCode, string offlineCode)
        {
            if (((givenCode != null) && (givenCode.Length == 19)) && (((givenCode[4] == '-') && (givenCode[9] == '-')) && (givenCode[14] == '-')))
            {
                givenCode = givenCode.ToUpper();
                // Only indexes 0–9 of this letter array are ever read, because the indexes below
                // are single last digits.
                string[] parts = new string[0x10], strArray2 = new string[0x16];
                strArray2[0] = "F";
                strArray2[1] = "W";
                strArray2[2] = "X";
                strArray2[3] = "J";
                strArray2[4] = "K";
                strArray2[5] = "M";
                strArray2[6] = "N";
                strArray2[7] = "P";
                strArray2[8] = "A";
                strArray2[9] = "B";
                strArray2[10] = "C";
                strArray2[11] = "D";
                strArray2[12] = "E";
                strArray2[13] = "R";
                strArray2[14] = "S";
                strArray2[15] = "T";
                strArray2[16] = "G";
                strArray2[17] = "H";
                strArray2[18] = "V";
                strArray2[19] = "U";
                strArray2[20] = "Y";
                strArray2[21] = "Z";
                string[] array = strArray2;
                // parts[0..7] hold the first two groups without their dash. Characters 5–8 are
                // later parsed as numbers, so a non-digit there throws FormatException out of this
                // method.
                parts[0] = givenCode[0].ToString();
                parts[1] = givenCode[1].ToString();
                parts[2] = givenCode[2].ToString();
                parts[3] = givenCode[3].ToString();
                parts[4] = givenCode[5].ToString();
                parts[5] = givenCode[6].ToString();
                parts[6] = givenCode[7].ToString();
                parts[7] = givenCode[8].ToString();
                // parts[0][0] and parts[3][0] contribute character codes while parts[4] and
                // parts[7] contribute digit values. For "AB12-3456-…", 65 + 50 + 3 + 6 = 124, and
                // specialNumber turns that into "52".
                parts[8] = specialNumber(Convert.ToString((long)((Convert.ToInt64(parts[0][0]) + Convert.ToInt64(parts[3][0])) + Convert.ToInt64(parts[4]) + Convert.ToInt64(parts[7]))));
                parts[9] = specialNumber(Convert.ToString((long)(((long)(Convert.ToInt64(parts[0][0]) * Convert.ToInt64(parts[3][0]))) * ((long)(Convert.ToInt64(parts[4]) * Convert.ToInt64(parts[7]))))));
                // Concatenates the two products as text rather than adding them. With the example
                // above, 3250 and 18 give "325018", which ends in '8' and becomes "56"; parts[11]
                // is computed identically.
                parts[10] = specialNumber(Convert.ToString(Convert.ToInt64(parts[0][0]) * Convert.ToInt64(parts[3][0])) + (Convert.ToInt64(parts[4]) * Convert.ToInt64(parts[7])).ToString());
                parts[11] = specialNumber(Convert.ToString(Convert.ToInt64(parts[0][0]) * Convert.ToInt64(parts[3][0])) + (Convert.ToInt64(parts[4]) * Convert.ToInt64(parts[7])).ToString());
                // Each of parts[12..15] subtracts a second-group digit from a first-group
                // character code, then XORs with an earlier derived value parsed as a number.
                parts[12] = specialNumber(Convert.ToString((long)((Convert.ToInt64(parts[0][0]) - Convert.ToInt64(parts[4])) ^ Convert.ToInt64(parts[8]))));
                parts[13] = specialNumber(Convert.ToString((long)((Convert.ToInt64(parts[1][0]) - Convert.ToInt64(parts[5])) ^ Convert.ToInt64(parts[9]))));
                parts[14] = specialNumber(Convert.ToString((long)((Convert.ToInt64(parts[2][0]) - Convert.ToInt64(parts[6])) ^ Convert.ToInt64(parts[10]))));
                parts[15] = specialNumber(Convert.ToString((long)((Convert.ToInt64(parts[3][0]) - Convert.ToInt64(parts[7])) ^ Convert.ToInt64(parts[11]))));
                // Rebuilds the expected key. Its first two groups are copied, the third group is
                // letters picked by the last digit of parts[10..13] (for "56" that is array[6]),
                // and the fourth group is the last digits of parts[12..15]. The comparison is
                // against the uppercased input.
                if ((string.Concat(new string[] { parts[0], parts[1], parts[2], parts[3], "-", parts[4], parts[5], parts[6], parts[7], "-", array[(int)Convert.ToInt64(parts[10][parts[10].Count() - 1].ToString())], array[(int)Convert.ToInt64(parts[11][parts[11].Count() - 1].ToString())], array[(int)Convert.ToInt64(parts[12][parts[12].Count() - 1].ToString())], array[(int)Convert.ToInt64(parts[13][parts[13].Count() - 1].ToString())], "-", parts[12][parts[12].Count() - 1].ToString(), parts[13][parts[13].Count() - 1].ToString(), parts[14][parts[14].Count() - 1].ToString(), parts[15][parts[15].Count() - 1].ToString() }) == givenCode))
                {
                    // The offline code must be 14 characters in the ####-####-#### layout; a null
                    // offline code throws from Count().
                    if (((offlineCode.Count() == 14) && (offlineCode[4] == '-')) && (offlineCode[9] == '-'))
                    {
                        string str;
                        // Each corrector uses the character codes of three non-dash offline-code
                        // positions; for example, the first is (code[0] + code[11]) * code[8].
                        int[] correctors = {
                            (((Convert.ToInt32(offlineCode[0]) + Convert.ToInt32(offlineCode[11])) * Convert.ToInt32(offlineCode[8]))), 
                            (((Convert.ToInt32(offlineCode[1]) + Convert.ToInt32(offlineCode[12])) * Convert.ToInt32(offlineCode[7]))), 
                            (((Convert.ToInt32(offlineCode[2]) + Convert.ToInt32(offlineCode[10])) * Convert.ToInt32(offlineCode[6]))), 
                            (((Convert.ToInt32(offlineCode[3]) + Convert.ToInt32(offlineCode[13])) * Convert.ToInt32(offlineCode[5])))
                        };
                        // Because ^ binds looser than + and *, each line computes (left-hand sum)
                        // XOR (parts value + corrector). In the inner char + char additions,
                        // character codes are summed.
                        str = (Convert.ToInt64(givenCode[5]) * correctors[0] + Convert.ToInt64(givenCode[6] + Convert.ToInt64(givenCode[7] + givenCode[8])) ^ Convert.ToInt64(parts[11]) + correctors[1]).ToString();
                        str += (Convert.ToInt64(givenCode[12]) + (Convert.ToInt64(givenCode[13] * correctors[2]) + Convert.ToInt64(givenCode[7] + givenCode[8])) ^ Convert.ToInt64(parts[10]) + correctors[3]).ToString();
                        // Drops the first and last characters of the joined numbers, so "12345678"
                        // becomes "234567".
                        str = str.Substring(1, str.Length - 2);
                        return str;
                    }
                    return "Error: Provided offline code is not valid!\nPlease enter a valid code in the ####-####-#### format.";
                }
                return "Error: Provided product-key is not valid! Please verify code.";
            }
            return "Error: Provided product-key is not valid!\nPlease enter a valid code in the ####-####-####-#### format.";
        }
        /// <summary>
        /// Unlike generateCounterCode, the input is neither uppercased nor checked for length, and
        /// there are no dashes. Positions 4–7 must be digits. Any failure, including a null or
        /// short key or a non-digit, returns false instead of throwing.
        /// </summary>
        public static bool nonSecureKeyCheck(string givenKey)
        {
            try
            {
                string[] parts = new string[0x10], keys = new string[0x16];
                keys[0] = "F";
                keys[1] = "W";
                keys[2] = "X";
                keys[3] = "J";
                keys[4] = "K";
                keys[5] = "M";
                keys[6] = "N";
                keys[7] = "P";
                keys[8] = "A";
                keys[9] = "B";
                keys[10] = "C";
                keys[11] = "D";
                keys[12] = "E";
                keys[13] = "R";
                keys[14] = "S";
                keys[15] = "T";
                keys[16] = "G";
                keys[17] = "H";
                keys[18] = "V";
                keys[19] = "U";
                keys[20] = "Y";
                keys[21] = "Z";
                parts[0] = givenKey[0].ToString();
                parts[1] = givenKey[1].ToString();
                parts[2] = givenKey[2].ToString();
                parts[3] = givenKey[3].ToString();
                parts[4] = givenKey[4].ToString();
                parts[5] = givenKey[5].ToString();
                parts[6] = givenKey[6].ToString();
                parts[7] = givenKey[7].ToString();
                // Convert.ToInt16 yields shorts, but C# widens their sums and products to int, so
                // the four-way product cannot overflow for character-code inputs.
                parts[8] = specialNumber(Convert.ToString(Convert.ToInt16(parts[0][0]) + Convert.ToInt16(parts[3][0]) + Convert.ToInt16(parts[4]) + Convert.ToInt16(parts[7])));
                parts[9] = specialNumber(Convert.ToString(Convert.ToInt16(parts[0][0]) * Convert.ToInt16(parts[3][0]) * Convert.ToInt16(parts[4]) * Convert.ToInt16(parts[7])));
                parts[10] = specialNumber(Convert.ToString(Convert.ToInt16(parts[0][0]) * Convert.ToInt16(parts[3][0])) + (Convert.ToInt16(parts[4]) * Convert.ToInt16(parts[7])).ToString());
                parts[11] = specialNumber(Convert.ToString(Convert.ToInt16(parts[0][0]) * Convert.ToInt16(parts[3][0])) + (Convert.ToInt16(parts[4]) * Convert.ToInt16(parts[7])).ToString());
                parts[12] = specialNumber(Convert.ToString((Convert.ToInt16(parts[0][0]) - Convert.ToInt16(parts[4])) ^ Convert.ToInt16(parts[8])));
                parts[13] = specialNumber(Convert.ToString((Convert.ToInt16(parts[1][0]) - Convert.ToInt16(parts[5])) ^ Convert.ToInt16(parts[9])));
                parts[14] = specialNumber(Convert.ToString((Convert.ToInt16(parts[2][0]) - Convert.ToInt16(parts[6])) ^ Convert.ToInt16(parts[10])));
                parts[15] = specialNumber(Convert.ToString((Convert.ToInt16(parts[3][0]) - Convert.ToInt16(parts[7])) ^ Convert.ToInt16(parts[11])));
                // The comparison is case-sensitive, so a key with lowercase letters in positions
                // 8–11 cannot match the uppercase letters taken from keys.
                if ((parts[0] + parts[1] + parts[2] + parts[3] + parts[4] + parts[5] + parts[6] + parts[7] + keys[Convert.ToInt16(parts[10][parts[10].Count() - 1].ToString())] + keys[Convert.ToInt16(parts[11][parts[11].Count() - 1].ToString())] + keys[Convert.ToInt16(parts[12][parts[12].Count() - 1].ToString())] + keys[Convert.ToInt16(parts[13][parts[13].Count() - 1].ToString())] + parts[12][parts[12].Count() - 1].ToString() + parts[13][parts[13].Count() - 1].ToString() + parts[14][parts[14].Count() - 1].ToString() + parts[15][parts[15].Count() - 1].ToString()) == givenKey)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
