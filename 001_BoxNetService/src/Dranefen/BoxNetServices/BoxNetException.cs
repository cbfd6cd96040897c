/*
 * Turns a raw error code string into an exception whose Message is a readable explanation. The
 * constructor stores the raw code and then calls ResolveMessage. ResolveMessage looks the code up
 * in a code-to-index table kept in CodeRegistry.Codes, which is built on first use and shared by
 * all instances. A switch on that index then picks the replacement text and, for two indices, sets
 * PossibleProAccountException. If the code is null or not in the table, Message stays equal to the
 * raw code and the flag stays false.
 */
using System;
using System.Collections.Generic;
#pragma warning disable 1591
namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Callers read RawMessage to match on the code and Message to show the explanation;
	/// PossibleProAccountException marks the cases whose text suggests an account-level limit.
	/// </summary>
	public class BoxNetException : Exception
	{
		/// <summary>
		/// Starts as the raw code and is overwritten only when ResolveMessage finds a matching
		/// table entry, so it never holds anything other than the raw code or one case's text.
		/// </summary>
		private string message;
		/// <summary>
		/// Set true only by cases 23 and 24 of ResolveMessage; every other path leaves it false.
		/// </summary>
		private bool possibleProAccountException;
		private string rawMessage;
		/// <summary>
		/// RawMessage must be assigned before ResolveMessage runs, because the lookup reads that
		/// property; reversing the two lines would make every lookup see null and return early.
		/// </summary>
		public BoxNetException(string rawMessage)
			: base(rawMessage)
		{
			this.message = rawMessage;
			RawMessage = rawMessage;
			ResolveMessage();
		}
		/// <summary>
		/// Returns the resolved text rather than the string passed to the base constructor, so
		/// base.Message-style access through Exception sees the override, while RawMessage keeps
		/// the original code.
		/// </summary>
		public override string Message { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.message;
			}
		}
		public bool PossibleProAccountException { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.possibleProAccountException;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set {
				this.possibleProAccountException = value;
			}
		}
		/// <summary>
		/// Keeps the constructor argument unchanged, even after Message has been replaced, so code
		/// that branches on the server's code does not depend on the display text.
		/// </summary>
		public string RawMessage { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.rawMessage;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set {
				this.rawMessage = value;
			}
		}
		/// <summary>
		/// Works in two stages: string code to int index through the shared dictionary, then int
		/// index to text through the switch. The dictionary values and the switch cases must stay
		/// in step, so adding a code means adding both an entry and a case with the same number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResolveMessage()
		{
			// Reset first so an early return below leaves the flag false.
			PossibleProAccountException = false;
			string code = RawMessage;
			// With a null code there is nothing to look up; Message also stays null because the
			// field was assigned the same null value.
			if (code == null)
			{
				return;
			}
			// The table is created once and then reused by later instances, so its contents do not
			// depend on which exception is built first.
			if (CodeRegistry.Codes == null)
			{
				// Capacity 26 matches the values 0 through 25, one per switch case below.
				CodeRegistry.Codes = new Dictionary<string, int>(26)
				{
					{ TextDecoder.DecodeBase64("YQBwAHAAbABpAGMAYQB0AGkAbwBuAF8AcgBlAHMAdAByAGkAYwB0AGUAZAA="), 0 },
					{ TextDecoder.DecodeBase64(""), 1 },
					{ TextDecoder.DecodeBase64(""), 2 },
					{ TextDecoder.DecodeBase64(""), 3 },
					{ TextDecoder.DecodeBase64(""), 4 },
					{ TextDecoder.DecodeBase64(""), 5 },
					{ TextDecoder.DecodeBase64("ZQBfAGYAbwBsAGQAZQByAF8AaQBkAA=="), 6 },
					{ TextDecoder.DecodeBase64(""), 7 },
					{ TextDecoder.DecodeBase64("ZQBfAG0AbwB2AGUAXwBuAG8AZABlAA=="), 8 },
					{ TextDecoder.DecodeBase64("ZQBfAHIAZQBuAGEAbQBlAF8AbgBvAGQAZQA="), 9 },
					{ TextDecoder.DecodeBase64("ZQBfAGQAZQBsAGUAdABlAF8AbgBvAGQAZQA="), 10 },
					{ TextDecoder.DecodeBase64("ZQBfAGEAYwBjAGUAcwBzAF8AZABlAG4AaQBlAGQA"), 11 },
					{ TextDecoder.DecodeBase64("ZQBfAHMAZQB0AF8AZABlAHMAYwByAGkAcAB0AGkAbwBuAA=="), 12 },
					{ TextDecoder.DecodeBase64("dwByAG8AbgBnAF8AbgBvAGQAZQA="), 13 },
					{ TextDecoder.DecodeBase64("cwBoAGEAcgBlAF8AZQByAHIAbwByAA=="), 14 },
					{ TextDecoder.DecodeBase64("dQBzAHMAaABhAHIAZQBfAGUAcgByAG8AcgA="), 15 },
					{ TextDecoder.DecodeBase64("cAByAGkAdgBhAHQAZQBfAHMAaABhAHIAZQBfAGUAcgByAG8AcgA="), 16 },
					{ TextDecoder.DecodeBase64(""), 17 },
					{ TextDecoder.DecodeBase64(""), 18 },
					{ TextDecoder.DecodeBase64("YQBkAGQAdABvAG0AeQBiAG8AeABfAGUAcgByAG8AcgA="), 19 },
					{ TextDecoder.DecodeBase64(""), 20 },
					{ TextDecoder.DecodeBase64("YQBkAGQAdABvAHQAYQBnAF8AZQByAHIAbwByAA=="), 21 },
					{ TextDecoder.DecodeBase64(""), 22 },
					{ TextDecoder.DecodeBase64(""), 23 },
					{ TextDecoder.DecodeBase64(""), 24 },
					{ TextDecoder.DecodeBase64("YQBjAGMAZQBzAHMAXwBkAGUAbgBpAGUAZAA="), 25 }
				};
			}
			int index;
			// An unknown code leaves the message as the raw code: for example, a code with no
			// entry gives Message == RawMessage and PossibleProAccountException == false.
			if (!CodeRegistry.Codes.TryGetValue(code, out index))
			{
				return;
			}
			// Each of the 26 cases replaces the message with its own text; several cases share the
			// same text, so different codes can produce identical Message values while RawMessage
			// still tells them apart.
			switch (index)
			{
			// Trace: a code whose table value is 0 lands here, Message becomes this case's text,
			// and the flag stays false from the reset above.
			case 0:
				this.message = TextDecoder.DecodeBase64("UAByAG8AdgBpAGQAZQBkACAAQQBQAEkAIABrAGUAeQAgAGkAcwAgAGkAbgB2AGEAbABpAGQALAAgAG8AcgAgAHQAaABlACAAQQBQAEkAIABrAGUAeQAgAGkAcwAgAHIAZQBzAHQAcgBpAGMAdABlAGQAIABmAHIAbwBtACAAYwBhAGwAbABpAG4AZwAgAHQAaABpAHMAIABmAHUAbgBjAHQAaQBvAG4ALgA=");
				break;
			case 1:
				this.message = TextDecoder.DecodeBase64("WQBvAHUAIABhAHIAZQAgAG4AbwB0ACAAcwB1AGMAZQBzAHMAZgB1AGwAbAB5ACAAYQB1AHQAaABlAG4AdABpAGMAYQB0AGUAZAAuACAAUABsAGUAYQBzAGUAIAByAGUALQBhAHUAdABoAGUAbgB0AGkAYwBhAHQAZQAuAA==");
				break;
			case 2:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIABhAHUAdABoAF8AdABvAGsAZQBuACAAaQBzACAAaQBuAHYAYQBsAGkAZAAuAA==");
				break;
			case 3:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIABsAG8AZwBpAG4AIABwAHIAbwB2AGkAZABlAGQAIABpAHMAIABuAG8AdAAgAGEAIAB2AGEAbABpAGQAIABlAG0AYQBpAGwAIABhAGQAZAByAGUAcwBzAC4A");
				break;
			case 4:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIABsAG8AZwBpAG4AIABwAHIAbwB2AGkAZABlAGQAIABpAHMAIABhAGwAcgBlAGEAZAB5ACAAcgBlAGcAaQBzAHQAZQByAGUAZAAgAGIAeQAgAGEAbgBvAHQAaABlAHIAIAB1AHMAZQByAC4A");
				break;
			case 5:
				this.message = TextDecoder.DecodeBase64("RwBlAG4AZQByAGkAYwAgAGUAcgByAG8AcgAgAG8AYwBjAHUAcgBlAGQALgA=");
				break;
			case 6:
				this.message = TextDecoder.DecodeBase64("QQBuAG8AdABoAGUAcgAgAGUAcgByAG8AcgAgAG8AYwBjAHUAcgBlAGQAIABpAG4AIAB5AG8AdQByACAAYwBhAGwAbAAuACAAIABZAG8AdQAgAG0AYQB5ACAAdwBhAG4AdAAgAHQAbwAgAHYAZQByAGkAZgB5ACAAdABoAGEAdAAgAHkAbwB1ACAAYQByAGUAIAB1AHMAaQBuAGcAIABhACAAdgBhAGwAaQBkACAAZgBvAGwAZABlAHIAXwBpAGQALAAgAGEAbgBkACAAdgBhAGwAaQBkACAAcABhAHIAYQBtAHMAWwBdACAAaQBuAHAAdQB0AC4A");
				break;
			case 7:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIABmAG8AbABkAGUAcgBfAGkAZAAgAHAAcgBvAHYAaQBkAGUAZAAgAGkAcwAgAG4AbwB0ACAAYQAgAHYAYQBsAGkAZAAgAGYAbwBsAGQAZQByAF8AaQBkACAAZgBvAHIAIAB0AGgAZQAgAHUAcwBlAHIAJwBzACAAYQBjAGMAbwB1AG4AdAAuAA==");
				break;
			case 8:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIABmAG8AbABkAGUAcgBfAGkAZAAgAHAAcgBvAHYAaQBkAGUAZAAgAGkAcwAgAG4AbwB0ACAAYQAgAHYAYQBsAGkAZAAgAGYAbwBsAGQAZQByAF8AaQBkACAAZgBvAHIAIAB0AGgAZQAgAHUAcwBlAHIAJwBzACAAYQBjAGMAbwB1AG4AdAAuAA==");
				break;
			case 9:
				this.message = TextDecoder.DecodeBase64("VgBlAHIAaQBmAHkAIAB0AGgAYQB0ACAAeQBvAHUAcgAgAHQAYQByAGcAZQB0ACAAaQBzACAAJwBmAGkAbABlACcAIABvAHIAIAAnAGYAbwBsAGQAZQByACcALAAgAHQAaABhAHQAIAB5AG8AdQByACAAdABhAHIAZwBlAHQAXwBpAGQAIABpAHMAIABhACAAdgBhAGwAaQBkACAAaQB0AGUAbQAgAGkAZAAgAGkAbgAgAHQAaABlACAAdQBzAGUAcgAnAHMAIABhAGMAYwBvAHUAbgB0ACwAIABhAG4AZAAgAHQAaABhAHQAIAB0AGgAZQAgAG4AZQB3ACAAbgBhAG0AZQAgAGMAbwBuAHQAYQBpAG4AcwAgAHYAYQBsAGkAZAAgAGMAaABhAHIAYQBjAHQAZQByAHMALgA=");
				break;
			case 10:
				this.message = TextDecoder.DecodeBase64("");
				break;
			case 11:
				this.message = TextDecoder.DecodeBase64("");
				break;
			case 12:
				this.message = TextDecoder.DecodeBase64("VgBlAHIAaQBmAHkAIAB0AGgAYQB0ACAAeQBvAHUAcgAgAHQAYQByAGcAZQB0ACAAaQBzACAAJwBmAGkAbABlACcAIABvAHIAIAAnAGYAbwBsAGQAZQByACcALAAgAHQAaABhAHQAIAB5AG8AdQByACAAdABhAHIAZwBlAHQAXwBpAGQAIABpAHMAIABhACAAdgBhAGwAaQBkACAAaQB0AGUAbQAgAGkAZAAgAGkAbgAgAHQAaABlACAAdQBzAGUAcgAnAHMAIABhAGMAYwBvAHUAbgB0ACwAIABhAG4AZAAgAHQAaABhAHQAIAB0AGgAZQAgAG4AZQB3ACAAZABlAHMAYwByAGkAcAB0AGkAbwBuACAAYwBvAG4AdABhAGkAbgBzACAAdgBhAGwAaQBkACAAYwBoAGEAcgBhAGMAdABlAHIAcwAuAA==");
				break;
			case 13:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIABpAHQAZQBtAF8AaQBkACAAbQBhAHkAIABiAGUAIABpAG4AdgBhAGwAaQBkAC4AIAAgAFYAZQByAGkAZgB5ACAAdABoAGEAdAAgAHQAaABlACAAaQB0AGUAbQBfAGkAZAAgAGkAcwAgAGEAIAB2AGEAbABpAGQAIABpAGQAIABmAG8AcgAgAGEAbgAgAGkAdABlAG0AIABpAG4AIAB0AGgAZQAgAHUAcwBlAHIAJwBzACAAYQBjAGMAbwB1AG4AdAAuAA==");
				break;
			case 14:
				this.message = TextDecoder.DecodeBase64("");
				break;
			case 15:
				this.message = TextDecoder.DecodeBase64("");
				break;
			case 16:
				this.message = TextDecoder.DecodeBase64("");
				break;
			case 17:
				this.message = TextDecoder.DecodeBase64("");
				break;
			case 18:
				this.message = TextDecoder.DecodeBase64("WQBvAHUAIABtAGEAeQAgAHcAYQBuAHQAIAB0AG8AIAB2AGUAcgBpAGYAeQAgAHQAaABhAHQAIAB5AG8AdQAgAGEAcgBlACAAdgBhAGwAaQBkACAAcABhAHIAYQBtAHMAWwBdACAAaQBuAHAAdQB0AC4A");
				break;
			case 19:
				this.message = TextDecoder.DecodeBase64("RwBlAG4AZQByAGkAYwAgAGUAcgByAG8AcgAgAG8AYwBjAHUAcgBlAGQALgA=");
				break;
			case 20:
				this.message = TextDecoder.DecodeBase64("TABpAG4AawAgAGEAbAByAGUAYQBkAHkAIABlAHgAaQBzAHQAcwAuAA==");
				break;
			case 21:
				this.message = TextDecoder.DecodeBase64("RwBlAG4AZQByAGkAYwAgAGUAcgByAG8AcgAgAG8AYwBjAHUAcgBlAGQALgA=");
				break;
			case 22:
				this.message = TextDecoder.DecodeBase64("UwBvAG0AZQAgAG8AZgAgAHQAaABlACAAZgBpAGwAZQBzACAAdwBlAHIAZQAgAG4AbwB0ACAAcwB1AGMAYwBlAHMAcwBmAHUAbABsAHkAIAB1AHAAbABvAGEAZABlAGQALgA=");
				break;
			case 23:
				this.message = TextDecoder.DecodeBase64("VABoAGUAcgBlACAAaQBzACAAbgBvAHQAIABlAG4AbwB1AGcAaAAgAHMAcABhAGMAZQAgAGkAbgAgAHQAaABpAHMAIAB1AHMAZQByACcAcwAgAGEAYwBjAG8AdQBuAHQAIAB0AG8AIABhAGMAYwBvAG0AbQBvAGQAYQB0AGUAIAB0AGgAZQAgAG4AZQB3ACAAZgBpAGwAZQBzAC4AIABZAG8AdQAgAG0AYQB5ACAAdwBhAG4AdAAgAHQAbwAgAGMAbwBuAHMAaQBkAGUAcgAgAHUAcABnAHIAYQBkAGkAbgBnACAAeQBvAHUAcgAgAGEAYwBjAG8AdQBuAHQALgA=");
				// Only this case and case 24 raise the flag, so callers can offer an account-level
				// suggestion without parsing the message text.
				this.PossibleProAccountException = true;
				break;
			case 24:
				this.message = TextDecoder.DecodeBase64("QQAgAGYAaQBsAGUAIABpAHMAIAB0AG8AbwAgAGwAYQByAGcAZQAgAHQAbwAgAGIAZQAgAHUAcABsAG8AYQBkAGUAZAAgAHQAbwAgAGEAIAB1AHMAZQByACcAcwAgAGEAYwBjAG8AdQBuAHQALgAgAFkAbwB1ACAAbQBhAHkAIAB3AGEAbgB0ACAAdABvACAAYwBvAG4AcwBpAGQAZQByACAAdQBwAGcAcgBhAGQAaQBuAGcAIAB5AG8AdQByACAAYQBjAGMAbwB1AG4AdAAuAA==");
				// Same flag as case 23; any new code that should count as an account-limit error
				// needs this line too.
				this.PossibleProAccountException = true;
				break;
			// The last index, matching the final table entry; indices beyond 25 would fall through
			// the switch and keep the raw code as the message.
			case 25:
				this.message = TextDecoder.DecodeBase64("VABoAGUAIAB1AHMAZQByACAAZABvAGUAcwAgAG4AbwB0ACAAaABhAHYAZQAgAHUAcABsAG8AYQBkAGkAbgBnACAAcAByAGkAdgBpAGwAZQBnAGUAcwAgAGYAbwByACAAdABoAGEAdAAgAHAAYQByAHQAaQBjAHUAbABhAHIAIABmAG8AbABkAGUAcgAuAA==");
				break;
			}
		}
	}
}
#pragma warning restore 1591
