/*
 * Matches float literals that need a decimal point and allow an exponent and a suffix, such as
 * "-.5E2L". The Regex subclass hands out a factory. Its runner applies a \G-anchored copy of the
 * pattern at the scan position and copies the group spans into its own captures.
 */
using System;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Cyvora.CLRxLint.RegexGen
{
  public class RegexFloat2 : Regex
  {
    public RegexFloat2()
    {
      pattern = "[+-]?[0-9]*\\.[0-9]+([Ee][+-]?[0-9]+)?[fFlL]?";
      roptions = RegexOptions.None;
      factory = new RegexFloat2Factory4();
      capsize = 2;
      base.InitializeReferences();
    }
  }

  internal class RegexFloat2Runner4 : RegexRunner
  {
    private static readonly Regex anchoredPattern = new Regex("\\G(?:[+-]?[0-9]*\\.[0-9]+([Ee][+-]?[0-9]+)?[fFlL]?)");

    protected override void Go()
    {
      Match match = anchoredPattern.Match(runtext, runtextpos, runtextend - runtextpos);
      if (!match.Success)
        return;
      Group exponent = match.Groups[1];
      // For "3.14" the exponent group fails, so only group 0 is recorded.
      if (exponent.Success)
        Capture(1, exponent.Index, exponent.Index + exponent.Length);
      Capture(0, match.Index, match.Index + match.Length);
      // Moving runtextpos to the match end sets the point where a following NextMatch resumes.
      runtextpos = match.Index + match.Length;
    }

    protected override bool FindFirstChar()
    {
      return true;
    }

    protected override void InitTrackCount()
    {
      runtrackcount = 14;
    }
  }

  internal class RegexFloat2Factory4 : RegexRunnerFactory
  {
    protected override RegexRunner CreateInstance()
    {
      return new RegexFloat2Runner4();
    }
  }
}
