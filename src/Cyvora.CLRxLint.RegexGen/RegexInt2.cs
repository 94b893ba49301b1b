/*
 * Matches octal integer literals: a 0 followed by octal digits, with an optional minus sign and
 * suffix, such as "017L". Its runner takes the same path as the hex runner, an anchored match
 * followed by a capture, and it has no subgroups.
 */
using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Cyvora.CLRxLint.RegexGen
{
  public class RegexInt2 : Regex
  {
    public RegexInt2()
    {
      pattern = "-?0[0-7]+[uUlL]?";
      roptions = RegexOptions.None;
      factory = new RegexInt2Factory1();
      capsize = 1;
      base.InitializeReferences();
    }
  }

  internal class RegexInt2Runner1 : RegexRunner
  {
    private static readonly Regex anchoredPattern = new Regex("\\G(?:-?0[0-7]+[uUlL]?)");

    protected override void Go()
    {
      // For "09" no position matches, because 9 is not an octal digit and the pattern needs a
      // leading 0.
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

  internal class RegexInt2Factory1 : RegexRunnerFactory
  {
    protected override RegexRunner CreateInstance()
    {
      return new RegexInt2Runner1();
    }
  }
}
