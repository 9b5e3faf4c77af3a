/*
 * Carries one network adapter's name, IP address and MAC address as strings through get/set
 * properties, with no parsing or format checks; TerminalMachineInfo keeps a list of these.
 */
using System.Diagnostics;

namespace integradorcoreterminal.Infrastructure
{
	internal sealed class NetworkAdapterInfo
	{
		public NetworkAdapterInfo()
		{
		}

		public string AdapterName
		{
			[DebuggerNonUserCode]
			get
			{
				return this.adapterName;
			}
			[DebuggerNonUserCode]
			set
			{
				this.adapterName = value;
			}
		}

		/// <summary>
		/// IpdAddress reads and writes the ipAddress field.
		/// </summary>
		public string IpdAddress
		{
			[DebuggerNonUserCode]
			get
			{
				return this.ipAddress;
			}
			[DebuggerNonUserCode]
			set
			{
				this.ipAddress = value;
			}
		}

		public string MacAddress
		{
			[DebuggerNonUserCode]
			get
			{
				return this.macAddress;
			}
			[DebuggerNonUserCode]
			set
			{
				this.macAddress = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string adapterName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string ipAddress;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string macAddress;
	}
}
