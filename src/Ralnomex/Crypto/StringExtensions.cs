/*
 * Splits a string lazily into consecutive chunks of a fixed size, with a shorter last chunk, and
 * is used to group licence serial numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralnomex.Crypto
{
    public static class StringExtensions
    {
        public static IEnumerable<string> Partition(this string input, int partitionSize)
        {
            int i = 0;
            while (i < input.Length)
            {
                // An empty input yields no chunks; for 12 characters and size 5 the chunks have 5,
                // 5 and 2 characters.
                yield return input.Substring(i, Math.Min(partitionSize, input.Length - i));
                i += partitionSize;
            }
        }
    }
}
