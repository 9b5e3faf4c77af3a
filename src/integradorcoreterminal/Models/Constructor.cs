/*
 * Data model for an item with an id, name, type, position, required flag, optional parent id and
 * two descriptions; it is a plain public class of get/set properties with no validation or
 * behavior.
 */
using System;
using System.Diagnostics;

namespace integradorcoreterminal.Models
{
	public class Constructor
	{
		public Constructor()
		{
		}

		/// <summary>
		/// Id defaults to 0, and nothing here enforces that it is unique.
		/// </summary>
		public int Id
		{
			[DebuggerNonUserCode]
			get
			{
				return this.id;
			}
			[DebuggerNonUserCode]
			set
			{
				this.id = value;
			}
		}

		public string Name
		{
			[DebuggerNonUserCode]
			get
			{
				return this.name;
			}
			[DebuggerNonUserCode]
			set
			{
				this.name = value;
			}
		}

		public string Type
		{
			[DebuggerNonUserCode]
			get
			{
				return this.type;
			}
			[DebuggerNonUserCode]
			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Position is a plain int; nothing here orders items by it or rejects negative or
		/// duplicate values.
		/// </summary>
		public int Position
		{
			[DebuggerNonUserCode]
			get
			{
				return this.position;
			}
			[DebuggerNonUserCode]
			set
			{
				this.position = value;
			}
		}

		public bool Required
		{
			[DebuggerNonUserCode]
			get
			{
				return this.required;
			}
			[DebuggerNonUserCode]
			set
			{
				this.required = value;
			}
		}

		/// <summary>
		/// ParentId stays null until it is assigned, unlike Id and Position, which default to 0,
		/// and Required, which defaults to false.
		/// </summary>
		public int? ParentId
		{
			[DebuggerNonUserCode]
			get
			{
				return this.parentId;
			}
			[DebuggerNonUserCode]
			set
			{
				this.parentId = value;
			}
		}

		public string Description
		{
			[DebuggerNonUserCode]
			get
			{
				return this.description;
			}
			[DebuggerNonUserCode]
			set
			{
				this.description = value;
			}
		}

		/// <summary>
		/// SpecialDescription is a field of its own; it is not derived from Description, and
		/// neither one falls back to the other.
		/// </summary>
		public string SpecialDescription
		{
			[DebuggerNonUserCode]
			get
			{
				return this.specialDescription;
			}
			[DebuggerNonUserCode]
			set
			{
				this.specialDescription = value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string type;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int position;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool required;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? parentId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string specialDescription;
	}
}
