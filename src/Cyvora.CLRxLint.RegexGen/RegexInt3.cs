/*
 * Matches decimal integer literals with an optional minus sign and suffix, such as "-42u". It
 * works through the same chain of Regex, factory and runner as the other literal patterns and
 * records only group 0.
 */
using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Cyvora.CLRxLint.RegexGen
{
  public class RegexInt3 : Regex
  {
    public RegexInt3()
    {
      pattern = "-?[0-9]+[uUlL]?";
      roptions = RegexOptions.None;
      factory = new RegexInt3Factory2();
      capsize = 1;
      base.InitializeReferences();
    }
  }

  internal class RegexInt3Runner2 : RegexRunner
  {
    private static readonly Regex anchoredPattern = new Regex("\\G(?:-?[0-9]+[uUlL]?)");

    protected override void Go()
    {
      // The pattern does not exclude a hex prefix: in "0x1F" the match at position 0 is just "0",
      // because x is not a suffix letter.
      Match match = anchoredPattern.Match(runtext, runtextpos, runtextend - runtextpos);
      if (!match.Success)
        return;
      Capture(0, match.Index, match.Index + match.Length);
      runtextpos = match.Index + match.Length;
    }

    protected override bool FindFirstChar()
    {
      return true;
    }

    protected override void InitTrackCount()
    {
      runtrackcount = 6;
    }
  }

  internal class RegexInt3Factory2 : RegexRunnerFactory
  {
    protected override RegexRunner CreateInstance()
    {
      return new RegexInt3Runner2();
    }
  }
}
