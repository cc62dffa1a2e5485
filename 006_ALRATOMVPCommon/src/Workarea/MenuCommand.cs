using System;
using System.Collections.Generic;
using SkiaSharp;

namespace ALRATO.MVPCommon.Workarea
{
	public abstract class MenuCommand
	{
		/// <summary>
		/// The name is required. This overload starts with no children, so IsGroup is false.
		/// </summary>
		protected MenuCommand(string commandName)
		{
			this.ch = (commandName ?? throw new ArgumentNullException(StringResolver.GetString(1202323483)));
			this.ci = new MenuCommandList();
		}

		protected MenuCommand(string commandName, IEnumerable<MenuCommand> children)
		{
			this.ch = (commandName ?? throw new ArgumentNullException(StringResolver.GetString(1202323564)));
			// The children are placed into a new MenuCommandList owned by this command.
			this.ci = new MenuCommandList(children);
		}

		protected static string GetCaption(string caption, bool isFreeware)
		{
			// The suffix is appended only when isFreeware is true.
			return caption + (isFreeware ? StringResolver.GetString(1202323569) : string.Empty);
		}

		/// <summary>
		/// Disabled by default; subclasses opt in.
		/// </summary>
		public virtual bool IsEnabledInMainMenu(IWorkareaItem activeItem)
		{
			return false;
		}

		public virtual bool IsEnabledInDatabaseMenu(IWorkareaItem databaseItem)
		{
			return false;
		}

		public string Name
		{
			get
			{
				return this.ch;
			}
		}

		public virtual MenuCommandShortcut Shortcut
		{
			get
			{
				return MenuCommandShortcut.None;
			}
		}

		public bool BeginGroup
		{
			get
			{
				return this.cf;
			}
			set
			{
				this.cf = value;
			}
		}

		public bool Default
		{
			get
			{
				return this.cg;
			}
			set
			{
				this.cg = value;
			}
		}

		/// <summary>
		/// A command counts as a group exactly while it has children. Children is mutable, so this
		/// can change after construction.
		/// </summary>
		public bool IsGroup
		{
			get
			{
				return this.ci.Count != 0;
			}
		}

		public virtual bool VisibleInMainToolbar
		{
			get
			{
				return true;
			}
		}

		public MenuCommandList Children
		{
			get
			{
				return this.ci;
			}
		}

		public virtual bool IsHiddenInNativeMenu
		{
			get
			{
				return false;
			}
		}

		public abstract string Caption { get; }

		public abstract SKBitmap Glyph { get; }

		private bool cf;

		private bool cg;

		private readonly string ch;

		private readonly MenuCommandList ci;
	}
}
