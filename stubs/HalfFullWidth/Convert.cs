// Stand-in for the HalfFullWidth text converter (not served): the half-width conversion that DeviceConnectionController calls.
using System.Text;

namespace HalfFullWidth
{
    /// <summary>
    /// Converts full-width ASCII, the ideographic space and full-width katakana (with its voiced
    /// sound marks and punctuation) to their half-width forms; every other character is kept.
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// Full-width katakana and punctuation to half-width, made from the compatibility mapping
        /// of each half-width form; a voiced kana becomes its base kana and a sound mark.
        /// </summary>
        private static readonly Dictionary<char, string> HalfwidthKatakana = CreateKatakanaTable();

        public static string ToHalfwidthString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var result = new StringBuilder(value.Length);
            foreach (char character in value)
            {
                if (character >= '\uFF01' && character <= '\uFF5E')
                {
                    result.Append((char)(character - 0xFEE0));
                }
                else if (character == '\u3000')
                {
                    result.Append(' ');
                }
                else if (HalfwidthKatakana.TryGetValue(character, out string? halfwidth))
                {
                    result.Append(halfwidth);
                }
                else
                {
                    result.Append(character);
                }
            }

            return result.ToString();
        }

        private static Dictionary<char, string> CreateKatakanaTable()
        {
            var table = new Dictionary<char, string>();
            for (char halfwidth = '\uFF61'; halfwidth <= '\uFF9F'; halfwidth++)
            {
                string fullwidth = halfwidth.ToString().Normalize(NormalizationForm.FormKC);
                table[fullwidth[0]] = halfwidth.ToString();
            }

            // The spacing sound marks, besides the combining ones that the half-width marks map to.
            table['\u309B'] = table['\u3099'];
            table['\u309C'] = table['\u309A'];

            for (char katakana = '\u30A1'; katakana <= '\u30FA'; katakana++)
            {
                string parts = katakana.ToString().Normalize(NormalizationForm.FormD);
                if (parts.Length == 2 && table.TryGetValue(parts[0], out string? kana) && table.TryGetValue(parts[1], out string? mark))
                {
                    table[katakana] = kana + mark;
                }
            }

            return table;
        }
    }
}
