/*
 * Describes one terminal machine: its name, whether it is a server, a date, a server IP, its
 * network adapters and an optional terminal count, all as get/set properties with no logic.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace integradorcoreterminal.Infrastructure
{
	internal sealed class TerminalMachineInfo
	{
		public TerminalMachineInfo()
		{
		}

		/// <summary>
		/// IsServer defaults to false for a new instance.
		/// </summary>
		public bool IsServer
		{
			[DebuggerNonUserCode]
			get
			{
				return this.isServer;
			}
			[DebuggerNonUserCode]
			set
			{
				this.isServer = value;
			}
		}

		/// <summary>
		/// An unset Date holds default(DateTime), not the current time.
		/// </summary>
		public DateTime Date
		{
			[DebuggerNonUserCode]
			get
			{
				return this.date;
			}
			[DebuggerNonUserCode]
			set
			{
				this.date = value;
			}
		}

		/// <summary>
		/// ServerIp is a free-form string, and nothing here checks that it is an address.
		/// </summary>
		public string ServerIp
		{
			[DebuggerNonUserCode]
			get
			{
				return this.serverIp;
			}
			[DebuggerNonUserCode]
			set
			{
				this.serverIp = value;
			}
		}

		public string MachineName
		{
			[DebuggerNonUserCode]
			get
			{
				return this.machineName;
			}
			[DebuggerNonUserCode]
			set
			{
				this.machineName = value;
			}
		}

		/// <summary>
		/// Adapters has no initializer, so it stays null until a list is assigned; callers must
		/// assign one before adding NetworkAdapterInfo items.
		/// </summary>
		public List<NetworkAdapterInfo> Adapters
		{
			[DebuggerNonUserCode]
			get
			{
				return this.adapters;
			}
			[DebuggerNonUserCode]
			set
			{
				this.adapters = value;
			}
		}

		/// <summary>
		/// Nullable, so an unset count is null rather than 0.
		/// </summary>
		public int? CountTerminalsInServer
		{
			[DebuggerNonUserCode]
			get
			{
				return this.countTerminalsInServer;
			}
			[DebuggerNonUserCode]
			set
			{
				this.countTerminalsInServer = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isServer;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime date;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string serverIp;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string machineName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<NetworkAdapterInfo> adapters;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? countTerminalsInServer;
	}
}
