namespace Cyvora.CLRxLint.RegexGen
{
using System.Text.RegularExpressions;
using Cyvora.CLRxLint.RegexGen;

/// <summary>
/// This Regex can be matched using the <see cref="RegexFloat3Factory5"/> class, 
/// which implements <see cref="RegexRunnerFactory"/>.
/// </summary>
internal class RegexFloat3Factory5: RegexRunnerFactory
{
    /// <summary>
    /// Each call returns a new runner. Runner state lives in its arrays, so a runner is not shared
    /// between matches.
    /// </summary>
    protected override RegexRunner CreateInstance() { return new RegexFloat3Runner5(); }
}
}
