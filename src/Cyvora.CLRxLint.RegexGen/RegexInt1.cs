/*
 * Matches hexadecimal integer literals with an optional minus sign and a one-letter suffix, such
 * as "0x1Fu". The factory creates a runner whose Go tries the anchored pattern only at the current
 * scan position. A capsize of 1 leaves room for group 0 alone.
 */
using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Cyvora.CLRxLint.RegexGen
{
  public class RegexInt1 : Regex
  {
    public RegexInt1()
    {
      pattern = "-?0[xX][a-fA-F0-9]+[uUlL]?";
      roptions = RegexOptions.None;
      factory = new RegexInt1Factory0();
      capsize = 1;
      base.InitializeReferences();
    }
  }

  internal class RegexInt1Runner0 : RegexRunner
  {
    private static readonly Regex anchoredPattern = new Regex("\\G(?:-?0[xX][a-fA-F0-9]+[uUlL]?)");

    protected override void Go()
    {
      Match match = anchoredPattern.Match(runtext, runtextpos, runtextend - runtextpos);
      // On failure nothing is captured, so the scan moves on and tries the next position.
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

  internal class RegexInt1Factory0 : RegexRunnerFactory
  {
    protected override RegexRunner CreateInstance()
    {
      return new RegexInt1Runner0();
    }
  }
}
