/*
 * Returns true when a string contains a non-ASCII character other than Š, Đ, Č, Ć or Ž in either
 * case; an empty string gives false.
 */
namespace Velvator.Shared
{
    public static class StringChecker
    {
        public static bool CheckCaracters(string chars)
        {
            bool serbianChars = false;
            char[] charsSource = chars.ToCharArray();
            for (int i = 0; i < charsSource.Length; i++)
            {
                // For example "Čačak" gives false and "Müller" gives true; the loop stops at the
                // first such character.
                if (charsSource[i] >= 128 &&
                    charsSource[i] != 'Š' && charsSource[i] != 'Đ' && charsSource[i] != 'Č' &&
                    charsSource[i] != 'Ć' && charsSource[i] != 'Ž' && charsSource[i] != 'š' &&
                    charsSource[i] != 'đ' && charsSource[i] != 'č' && charsSource[i] != 'ć' &&
                    charsSource[i] != 'ž')
                {
                    serbianChars = true;
                    break;
                }
            }

            return serbianChars;
        }

    }
}
