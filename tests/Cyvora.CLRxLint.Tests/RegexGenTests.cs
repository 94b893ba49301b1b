/*
 * Checks six Regex subclasses in two ways. The theory runs each subclass on sample inputs and
 * compares the first match and its group 1, the exponent, against expected values, with null
 * meaning no match. The fact checks that each subclass finds the same matches as a plain Regex
 * built from its own pattern.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Cyvora.CLRxLint.RegexGen;
using Xunit;

namespace Cyvora.CLRxLint.Tests
{
    public class RegexGenTests
    {
        [Theory]
        [InlineData(typeof(RegexInt1), "x=0x1F;", "0x1F", null)]
        [InlineData(typeof(RegexInt1), "-0XffL", "-0XffL", null)]
        [InlineData(typeof(RegexInt1), "0x", null, null)]
        [InlineData(typeof(RegexInt2), "017", "017", null)]
        [InlineData(typeof(RegexInt2), "-07u", "-07u", null)]
        [InlineData(typeof(RegexInt2), "08", null, null)]
        [InlineData(typeof(RegexInt3), "42", "42", null)]
        [InlineData(typeof(RegexInt3), "0x1F", "0", null)]
        [InlineData(typeof(RegexInt3), "-7l", "-7l", null)]
        [InlineData(typeof(RegexInt3), "-", null, null)]
        [InlineData(typeof(RegexFloat1), "3e10", "3e10", "e10")]
        [InlineData(typeof(RegexFloat1), "-2E+5f", "-2E+5f", "E+5")]
        [InlineData(typeof(RegexFloat1), "3e", null, null)]
        [InlineData(typeof(RegexFloat2), ".5", ".5", null)]
        [InlineData(typeof(RegexFloat2), "1.25e-3", "1.25e-3", "e-3")]
        [InlineData(typeof(RegexFloat2), "-0.5F", "-0.5F", null)]
        [InlineData(typeof(RegexFloat2), "1.", null, null)]
        [InlineData(typeof(RegexFloat3), "1.", "1.", null)]
        [InlineData(typeof(RegexFloat3), "(+1.25e-3f)", "+1.25e-3f", "e-3")]
        [InlineData(typeof(RegexFloat3), ".5", null, null)]
        public void MatchesLiteral(Type regexType, string text, string expected, string exponent)
        {
            // Match finds the first match anywhere in the input, so "x=0x1F;" yields "0x1F", and
            // RegexInt3 on "0x1F" yields only "0".
            Match match = ((Regex)Activator.CreateInstance(regexType)).Match(text);

            Assert.Equal(expected, match.Success ? match.Value : null);
            Assert.Equal(exponent, match.Groups[1].Success ? match.Groups[1].Value : null);
        }

        [Fact]
        public void RunnersMatchLikeTheirPattern()
        {
            // The text mixes valid literals with near-misses such as "08", "1.5e", "4.5E+-1", "0x"
            // and stray suffix letters, so every pattern meets boundaries where it must stop or
            // fail.
            const string text = "x = 0x1F + 0XffL - 017u * 08 / 42 % -7l; f(3e10, -2E+5f, .5, 1.25e-3F, -0.5L, 1., "
                + "+10.05e-09l,9.E1,0.0f 1.5e, 2.:3 7.5g 6.5M 4.5E+-1 5e.1 123456789.987654321e0123456789 0x) "
                + "a*1.5 1/2.5 v.1.5 1:2.5 a:1.5 1./2 1.5d3 1.5D3 1.5F3 1.5f3 1.5e+3 1.5e*3 1.5e,3 1.5e.3 1.5e9 "
                + "1.5e/3 1.5e:3 1.5e10 1.5e1/2 1.5e1:2 1.5K 1.5k 1.5m 1.5G";
            Regex[] regexes = { new RegexInt1(), new RegexInt2(), new RegexInt3(), new RegexFloat1(), new RegexFloat2(), new RegexFloat3() };
            foreach (Regex regex in regexes) {
                // ToString returns the pattern text, which the plain Regex compiles with default
                // options.
                Regex plain = new Regex(regex.ToString());
                Assert.Equal(Describe(plain.Matches(text)), Describe(regex.Matches(text)));
            }
        }

        private static string[] Describe(MatchCollection matches)
        {
            // For example, RegexInt1 finds "0x1F" at index 4 with no exponent, giving "4+4 -". The
            // Count check guards a pattern with no capture group.
            return matches.Select(m => m.Index + "+" + m.Length + " " + (m.Groups.Count > 1 && m.Groups[1].Success
                ? m.Groups[1].Index + "+" + m.Groups[1].Length : "-")).ToArray();
        }
    }
}
