/*
 * Matches float literals that require an exponent and allow a suffix, such as "-12e+3f", and
 * exposes the exponent as group 1. RegexFloat1 holds the pattern and the factory. For each match,
 * the factory's runner retries a \G-anchored copy of the pattern at the current position and
 * records its spans.
 */
using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Cyvora.CLRxLint.RegexGen
{
  public class RegexFloat1 : Regex
  {
    public RegexFloat1()
    {
      pattern = "[+-]?[0-9]+([Ee][+-]?[0-9]+)[fFlL]?";
      roptions = RegexOptions.None;
      factory = new RegexFloat1Factory3();
      // Two capture slots: group 0 for the whole match and group 1 for the exponent.
      capsize = 2;
      base.InitializeReferences();
    }
  }

  internal class RegexFloat1Runner3 : RegexRunner
  {
    private static readonly Regex anchoredPattern = new Regex("\\G(?:[+-]?[0-9]+([Ee][+-]?[0-9]+)[fFlL]?)");

    protected override void Go()
    {
      Match match = anchoredPattern.Match(runtext, runtextpos, runtextend - runtextpos);
      if (!match.Success)
        return;
      Group exponent = match.Groups[1];
      if (exponent.Success)
        Capture(1, exponent.Index, exponent.Index + exponent.Length);
      Capture(0, match.Index, match.Index + match.Length);
      runtextpos = match.Index + match.Length;
    }

    protected override bool FindFirstChar()
    {
      // Returning true makes the scan try Go at every position, so in "1.5e3" the attempt at 0
      // fails and the one at 2 matches "5e3".
      return true;
    }

    protected override void InitTrackCount()
    {
      runtrackcount = 10;
    }
  }

  internal class RegexFloat1Factory3 : RegexRunnerFactory
  {
    protected override RegexRunner CreateInstance()
    {
      return new RegexFloat1Runner3();
    }
  }
}
