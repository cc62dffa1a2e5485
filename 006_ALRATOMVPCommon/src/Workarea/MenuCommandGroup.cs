/*
 * Defines a menu command that groups child commands, which can be given as a sequence or as an
 * array. Its caption is simply its command name, and it has no glyph.
 */
using System;
using System.Collections.Generic;
using SkiaSharp;

namespace ALRATO.MVPCommon.Workarea
{
	public class MenuCommandGroup : MenuCommand
	{
		public override string Caption => this.Name;

		public override SKBitmap Glyph => null;

		public MenuCommandGroup(String commandName, IEnumerable<MenuCommand> children) : base(commandName, children)
		{}

		public MenuCommandGroup(String commandName, params MenuCommand[] children) : base(commandName, children)
		{}
	}
}
