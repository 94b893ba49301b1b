namespace Cyvora.CLRxLint.RegexGen
{
using System.Text.RegularExpressions;
using Cyvora.CLRxLint.RegexGen;

/// <summary>
/// Original pattern string from which this runner was generated is:
/// <code>
/// [+-]?[0-9]+\.[0-9]*([Ee][+-]?[0-9]+)?[fFlL]?
/// </code>
/// </summary>
public class RegexFloat3: Regex
{
    public RegexFloat3()
    {
        pattern = @"[+-]?[0-9]+\.[0-9]*([Ee][+-]?[0-9]+)?[fFlL]?";
        roptions = RegexOptions.None;
        factory = new RegexFloat3Factory5();
        // Group 0 is the whole number and group 1 is the exponent part, matching the Capture(0)
        // and Capture(1) calls.
        capsize = 2;

        // Must run after pattern, options and factory are set.
        base.InitializeReferences();
    }
}
}
