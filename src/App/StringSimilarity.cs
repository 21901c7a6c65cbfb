using System;

namespace App
{
    /// <summary>
    /// Fuzzy string similarity used by the matcher (Jaro-Winkler, 0..1; 1 only for equal strings).
    /// </summary>
    public static class StringSimilarity
    {
        public static double JaroWinkler(string a, string b)
        {
            if (a == b)
            {
                return 1;
            }
            if (a.Length == 0 || b.Length == 0)
            {
                return 0;
            }
            // A longer length of 6 gives window 2; length 1 gives 0.
            int window = Math.Max(Math.Max(a.Length, b.Length) / 2 - 1, 0);
            bool[] aMatched = new bool[a.Length];
            bool[] bMatched = new bool[b.Length];
            int matches = 0;
            for (int i = 0; i < a.Length; i++)
            {
                int start = Math.Max(0, i - window);
                int end = Math.Min(b.Length - 1, i + window);
                for (int j = start; j <= end; j++)
                {
                    if (!bMatched[j] && a[i] == b[j])
                    {
                        aMatched[i] = true;
                        bMatched[j] = true;
                        matches++;
                        break;
                    }
                }
            }
            // Also keeps the division by m below from dividing by zero.
            if (matches == 0)
            {
                return 0;
            }
            int transpositions = 0;
            int k = 0;
            for (int i = 0; i < a.Length; i++)
            {
                if (aMatched[i])
                {
                    // Both arrays mark the same number of matches, so k stays within b.
                    while (!bMatched[k])
                    {
                        k++;
                    }
                    if (a[i] != b[k])
                    {
                        transpositions++;
                    }
                    k++;
                }
            }
            double m = matches;
            // Each swapped pair is counted twice, hence the halving. "MARTHA"/"MARHTA": m=6, t=2,
            // jaro=(1+1+5/6)/3≈0.944, and the 3-char prefix lifts it to ≈0.961.
            double jaro = (m / a.Length + m / b.Length + (m - transpositions / 2.0) / m) / 3.0;
            int prefix = 0;
            while (prefix < 4 && prefix < a.Length && prefix < b.Length && a[prefix] == b[prefix])
            {
                prefix++;
            }
            double result = jaro + prefix * 0.1 * (1 - jaro);
            // Caps unequal strings below 1, so a score of 1 stays reserved for the equality check
            // above.
            return Math.Min(result, 0.999999);
        }
    }
}
