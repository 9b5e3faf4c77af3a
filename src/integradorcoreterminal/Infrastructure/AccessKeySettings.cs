/*
 * Holds an access key string and a GetSc flag as plain get/set properties, each backed by a
 * private field with no validation; a new instance has GetSc false and ChaveAcesso null.
 */
using System.Diagnostics;

namespace integradorcoreterminal.Infrastructure
{
	internal sealed class AccessKeySettings
	{
		public AccessKeySettings()
		{
		}

		public bool GetSc
		{
			[DebuggerNonUserCode]
			get
			{
				return this.getSc;
			}
			[DebuggerNonUserCode]
			set
			{
				this.getSc = value;
			}
		}

		public string ChaveAcesso
		{
			[DebuggerNonUserCode]
			get
			{
				return this.chaveAcesso;
			}
			[DebuggerNonUserCode]
			set
			{
				this.chaveAcesso = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool getSc;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string chaveAcesso;
	}
}
