// Stand-in for the licence library's helper methods, with only the location-code decoding that
// 009 SKGL/ValidateLocation needs. The location ID is six digits (4-digit company hash followed
// by the 2-digit client number); its code is that number written in base 36 (0-9, A-Z) as five
// characters, left-padded with '0'. Only the decoding that the caller needs is here.
using System;

namespace SKGL
{
    public class methods
    {
        private const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const int CodeLength = 5;
        private const int MaxLocation = 999999;

        /// <summary>Five-character code to its six-digit location ID; throws on any other input.
        /// The phrase is not used.</summary>
        public string _decrypt(string code, string secretPhase)
        {
            if (code == null || code.Length != CodeLength)
            {
                throw new ArgumentException("Location code must be five characters.", "code");
            }
            int value = 0;
            foreach (char c in code.ToUpperInvariant())
            {
                int digit = Digits.IndexOf(c);
                if (digit < 0)
                {
                    throw new FormatException("Invalid character in location code.");
                }
                value = value * 36 + digit;
            }
            if (value > MaxLocation)
            {
                throw new FormatException("Location code out of range.");
            }
            return value.ToString("D6");
        }
    }
}
