/*
 * Matches, at the current text position, an optional sign, one or more digits, a required point,
 * optional digits, an optional exponent group and an optional one-letter suffix, as a state
 * machine inside Go. Each step moves forward through the Step cases, and every greedy or optional
 * part leaves an entry on runtrack: how many characters it can still give back, the last position
 * and a code. When a part fails, the Backtrack case pops the newest code and resumes at the step
 * after the part that can yield. runstack holds the match start, the exponent group's start and
 * its loop state, which Capture and Uncapture turn into groups 0 and 1.
 */
namespace Cyvora.CLRxLint.RegexGen {
using System.Text.RegularExpressions;
using Cyvora.CLRxLint.RegexGen;

/// <summary>
/// This Regex can be matched using the <see cref="RegexFloat3Factory5"/> class, 
/// which implements <see cref="RegexRunnerFactory"/>.
/// </summary>
internal class RegexFloat3Runner5: RegexRunner
{
    /// <summary>
    /// Backtrack is not part of the pattern: it pops runtrack and picks the step to resume.
    /// </summary>
    private enum Step
    {
        IntegerPart,
        Point,
        ExponentLoop,
        Exponent,
        ExponentDigits,
        ExponentCapture,
        ExponentCheck,
        Suffix,
        MatchCapture,
        Done,
        Backtrack
    }

    protected override void Go()
    {
		int[] runtrack;
		int[] runstack;
		string runtext;
		int pos;
		int trackpos;
		int stackpos;
		int textend, sum, count;
		Step step;

		// The runner's fields are copied into locals for speed; Backtrack writes them back before
		// EnsureStorage, which may replace the arrays, and reloads them afterwards.
		textend = runtextend;
		runtext = this.runtext;
		pos = runtextpos;
		runtrack = this.runtrack;
		trackpos = this.runtrackpos;
		runstack = this.runstack;
		stackpos = this.runstackpos;

		// The bottom track entries are pos and code 0, so once every choice is spent the default
		// branch restores pos and stops at Done without reaching MatchCapture.
		runtrack[--trackpos] = pos;
		runtrack[--trackpos] = 0;
		// Start of the whole match, popped by MatchCapture for group 0; code 1 discards it on
		// backtrack.
		runstack[--stackpos] = pos;
		runtrack[--trackpos] = 1;

		// [+-]?
		if (textend - pos >= 1) {
			// The optional sign may take at most one character, or none at the end of text.
			sum = 1;
		} else {
			sum = textend - pos;
		}
		count = sum + 1;
		while (--count > 0) {
			// CharInSet reads the set as half-open ranges, so "+,-." accepts just '+' and '-'.
			if (!RegexRunner.CharInSet(runtext[pos++], "+,-.", ""))
			{
				pos--;
				break;
			}
		}
		// For "-3.", one sign is taken, so count ends at 0 and the entry is (0, 0, code 2);
		// backtracking restores pos 0 and retries the digits without the sign.
		if (sum > count) {
			runtrack[--trackpos] = sum - count - 1;
			runtrack[--trackpos] = pos - 1;
			runtrack[--trackpos] = 2;
		}
		step = Step.IntegerPart;

		for (;;) {
			switch (step) {
				case Step.IntegerPart: {
					// [0-9]+
					if (1 > textend - pos || !RegexRunner.CharInSet(runtext[pos++], "0:", "")) {
						step = Step.Backtrack;
						continue;
					}
					sum = textend - pos;
					count = sum + 1;
					while (--count > 0) {
						if (!RegexRunner.CharInSet(runtext[pos++], "0:", ""))
						{
							pos--;
							break;
						}
					}
					// For "12.5", the loop takes '2' and stops at '.', pushing (0, 1, code 3);
					// backtracking would return to pos 1, where Point then fails on '2'.
					if (sum > count) {
						runtrack[--trackpos] = sum - count - 1;
						runtrack[--trackpos] = pos - 1;
						runtrack[--trackpos] = 3;
					}
					step = Step.Point;
					continue;
				}
				case Step.Point: {
					// \.[0-9]*
					if (pos >= textend || runtext[pos++] != '.') {
						step = Step.Backtrack;
						continue;
					}
					sum = textend - pos;
					count = sum + 1;
					while (--count > 0) {
						if (!RegexRunner.CharInSet(runtext[pos++], "0:", ""))
						{
							pos--;
							break;
						}
					}
					if (sum > count) {
						runtrack[--trackpos] = sum - count - 1;
						runtrack[--trackpos] = pos - 1;
						runtrack[--trackpos] = 4;
					}
					step = Step.ExponentLoop;
					continue;
				}
				case Step.ExponentLoop: {
					// Prior position -1 and iteration count 0 seed the loop that runs the exponent
					// group at most once; code 5 pops both.
					runstack[--stackpos] = -1;
					runstack[--stackpos] = 0;
					runtrack[--trackpos] = 5;
					step = Step.ExponentCheck;
					continue;
				}
				case Step.Exponent: {
					// [Ee][+-]?
					runstack[--stackpos] = pos;
					runtrack[--trackpos] = 1;
					// "EFef" accepts 'E' and 'e'.
					if (pos >= textend || !RegexRunner.CharInSet(runtext[pos++], "EFef", "")) {
						step = Step.Backtrack;
						continue;
					}
					if (textend - pos >= 1) {
						sum = 1;
					} else {
						sum = textend - pos;
					}
					count = sum + 1;
					while (--count > 0) {
						if (!RegexRunner.CharInSet(runtext[pos++], "+,-.", ""))
						{
							pos--;
							break;
						}
					}
					if (sum > count) {
						runtrack[--trackpos] = sum - count - 1;
						runtrack[--trackpos] = pos - 1;
						runtrack[--trackpos] = 6;
					}
					step = Step.ExponentDigits;
					continue;
				}
				case Step.ExponentDigits: {
					// [0-9]+
					if (1 > textend - pos || !RegexRunner.CharInSet(runtext[pos++], "0:", "")) {
						step = Step.Backtrack;
						continue;
					}
					sum = textend - pos;
					count = sum + 1;
					while (--count > 0) {
						if (!RegexRunner.CharInSet(runtext[pos++], "0:", ""))
						{
							pos--;
							break;
						}
					}
					if (sum > count) {
						runtrack[--trackpos] = sum - count - 1;
						runtrack[--trackpos] = pos - 1;
						runtrack[--trackpos] = 7;
					}
					step = Step.ExponentCapture;
					continue;
				}
				case Step.ExponentCapture: {
					count = runstack[stackpos++];
					Capture(1, count, pos);
					runtrack[--trackpos] = count;
					runtrack[--trackpos] = 8;
					step = Step.ExponentCheck;
					continue;
				}
				case Step.ExponentCheck: {
					count = runstack[stackpos++];
					sum = runstack[stackpos++];
					runtrack[--trackpos] = sum;
					// On first entry the count is 0 and the prior position -1, so one attempt at
					// the group is made; after an iteration the count is 1 and the loop ends.
					if (sum != pos || count < 0) {
						if (count < 1)
						{
							runstack[--stackpos] = pos;
							runstack[--stackpos] = count + 1;
							runtrack[--trackpos] = 9;
							if (trackpos > 56 && stackpos > 42)
							{
								step = Step.Exponent;
								continue;
							}
							// Code 10 routes through Backtrack so EnsureStorage can grow the
							// arrays, then resumes at Exponent.
							runtrack[--trackpos] = 10;
							step = Step.Backtrack;
							continue;
						}
					}
					runtrack[--trackpos] = count;
					runtrack[--trackpos] = 11;
					step = Step.Suffix;
					continue;
				}
				case Step.Suffix: {
					// [fFlL]?
					if (textend - pos >= 1) {
						sum = 1;
					} else {
						sum = textend - pos;
					}
					count = sum + 1;
					while (--count > 0) {
						// "FGLMfglm" accepts 'F', 'L', 'f' and 'l'.
						if (!RegexRunner.CharInSet(runtext[pos++], "FGLMfglm", ""))
						{
							pos--;
							break;
						}
					}
					if (sum > count) {
						runtrack[--trackpos] = sum - count - 1;
						runtrack[--trackpos] = pos - 1;
						runtrack[--trackpos] = 12;
					}
					step = Step.MatchCapture;
					continue;
				}
				case Step.MatchCapture: {
					count = runstack[stackpos++];
					// Group 0 runs from the start pushed before the loop to the final pos.
					Capture(0, count, pos);
					runtrack[--trackpos] = count;
					runtrack[--trackpos] = 8;
					step = Step.Done;
					continue;
				}
				case Step.Done: {
					// The end of the match is handed back through runtextpos.
					runtextpos = pos;
					return;
				}
				case Step.Backtrack: {
					runtrackpos = trackpos;
					runstackpos = stackpos;
					EnsureStorage();
					trackpos = runtrackpos;
					stackpos = runstackpos;
					runtrack = this.runtrack;
					runstack = this.runstack;
					switch (runtrack[trackpos++]) {
						case 1: {
							stackpos++;
							continue;
						}
						case 2: {
							// Shared give-back: return one character to the last loop, and re-push
							// the entry while more remain.
							pos = runtrack[trackpos++];
							count = runtrack[trackpos++];
							if (count > 0) {
								runtrack[--trackpos] = count - 1;
								runtrack[--trackpos] = pos - 1;
								runtrack[--trackpos] = 2;
							}
							step = Step.IntegerPart;
							continue;
						}
						case 3: {
							pos = runtrack[trackpos++];
							count = runtrack[trackpos++];
							if (count > 0) {
								runtrack[--trackpos] = count - 1;
								runtrack[--trackpos] = pos - 1;
								runtrack[--trackpos] = 3;
							}
							step = Step.Point;
							continue;
						}
						case 4: {
							pos = runtrack[trackpos++];
							count = runtrack[trackpos++];
							if (count > 0) {
								runtrack[--trackpos] = count - 1;
								runtrack[--trackpos] = pos - 1;
								runtrack[--trackpos] = 4;
							}
							step = Step.ExponentLoop;
							continue;
						}
						case 5: {
							stackpos += 2;
							continue;
						}
						case 6: {
							pos = runtrack[trackpos++];
							count = runtrack[trackpos++];
							if (count > 0) {
								runtrack[--trackpos] = count - 1;
								runtrack[--trackpos] = pos - 1;
								runtrack[--trackpos] = 6;
							}
							step = Step.ExponentDigits;
							continue;
						}
						case 7: {
							pos = runtrack[trackpos++];
							count = runtrack[trackpos++];
							if (count > 0) {
								runtrack[--trackpos] = count - 1;
								runtrack[--trackpos] = pos - 1;
								runtrack[--trackpos] = 7;
							}
							step = Step.ExponentCapture;
							continue;
						}
						case 8: {
							runstack[--stackpos] = runtrack[trackpos++];
							Uncapture();
							continue;
						}
						case 9: {
							// When the exponent attempt fails, the count drops back to 0 and pos
							// is restored, so matching continues at Suffix as if the group were
							// absent.
							if ((count = runstack[stackpos++] - 1) >= 0) {
								pos = runstack[stackpos++];
								runtrack[--trackpos] = count;
								runtrack[--trackpos] = 11;
								step = Step.Suffix;
								continue;
							}
							runstack[stackpos] = runtrack[trackpos++];
							runstack[--stackpos] = count;
							continue;
						}
						case 10: {
							step = Step.Exponent;
							continue;
						}
						case 11: {
							// Restores the loop count and prior position so ExponentCheck's state
							// is as before this choice.
							count = runtrack[trackpos++];
							runstack[--stackpos] = runtrack[trackpos++];
							runstack[--stackpos] = count;
							continue;
						}
						case 12: {
							pos = runtrack[trackpos++];
							count = runtrack[trackpos++];
							if (count > 0) {
								runtrack[--trackpos] = count - 1;
								runtrack[--trackpos] = pos - 1;
								runtrack[--trackpos] = 12;
							}
							step = Step.MatchCapture;
							continue;
						}
						default: {
							pos = runtrack[trackpos++];
							step = Step.Done;
							continue;
						}
					}
				}
			}
		}
    }

    /// <summary>
    /// Always returns true.
    /// </summary>
    protected override bool FindFirstChar()
    {
        // Every start position is left for Go to try.
        return true;
    }

    protected override void InitTrackCount() { runtrackcount = 14; }
}
}
