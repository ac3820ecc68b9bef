/*
 * Exercises the Base64 and zlib string helpers and the seeded ScRandom. The assembly attribute
 * turns off parallel runs for the whole test assembly, so the table tests' changes to the culture
 * and the resource root cannot overlap.
 */
using System.Collections.Generic;
using Bravetec.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bravetec.Tests
{
    public class UtilTests
    {
        [Fact]
        public void Base64RoundTripsUnicodeText()
        {
            string text = "战斗 battle 1.5";
            string code = Base64.EncodeBase64(text);
            Assert.NotEqual(text, code);
            Assert.Equal(text, Base64.DecodeBase64(code));
        }

        [Fact]
        public void CompressUtilsRoundTripsAndRejectsGarbage()
        {
            string text = new string('a', 500) + "尾";
            string packed = CompressUtils.CompressString(text);
            // Five hundred copies of one character must pack into fewer characters than the input.
            Assert.True(packed.Length < text.Length);
            Assert.Equal(text, CompressUtils.DecompressString(packed));
            // Bytes that are not a zlib stream give null.
            Assert.Null(CompressUtils.DecompressBytes(new byte[] { 1, 2, 3, 4 }));
            // No text packs to zlib's stream of no bytes, which any zlib reader takes.
            Assert.Equal("eJwDAAAAAAE=", CompressUtils.CompressString(""));
        }

        [Fact]
        public void ScRandomRepeatsForOneSeedAndKeepsIntRangesInclusive()
        {
            ScRandom a = new ScRandom(7), b = new ScRandom(7);
            var seen = new HashSet<int>();
            for (int i = 0; i < 200; i++)
            {
                // The bounds are reversed here and in order on the next line, yet both generators
                // must agree, so Range accepts either order. The 200 draws must also reach both
                // ends, 1 and 3.
                int v = a.Range(3, 1);
                Assert.Equal(v, b.Range(1, 3));
                seen.Add(v);
            }
            Assert.Equal(new HashSet<int> { 1, 2, 3 }, seen);
            // The same seed and the same calls must leave identical mRecord contents.
            Assert.Equal(a.mRecord, b.mRecord);
        }
    }
}
