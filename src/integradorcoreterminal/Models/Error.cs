/*
 * Pairs an error Code with a Message, both plain string get/set properties that are null until
 * set.
 */
using System.Diagnostics;

namespace integradorcoreterminal.Models
{
	public class Error
	{
		public Error()
		{
		}

		/// <summary>
		/// Code is text, not a number, so any comparison on it is a string comparison.
		/// </summary>
		public string Code
		{
			[DebuggerNonUserCode]
			get
			{
				return this.code;
			}
			[DebuggerNonUserCode]
			set
			{
				this.code = value;
			}
		}

		public string Message
		{
			[DebuggerNonUserCode]
			get
			{
				return this.message;
			}
			[DebuggerNonUserCode]
			set
			{
				this.message = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string code;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string message;
	}
}
