/*
 * Defines a node of the workarea tree, which can add, remove or clear children and links to its
 * parent. Each node supplies display data (name, type, glyph, optional color and hint), a
 * properties object, script text for a requested script type, and explorer menu commands with a
 * default command and a state for each command. Settable links to an old parent and to old
 * neighbouring siblings sit alongside the parent link.
 */
using System.Collections.Generic;
using SkiaSharp;

namespace ALRATO.MVPCommon.Workarea
{
	public interface IWorkareaItem
	{
		void AddChild(IWorkareaItem subItem);

		void RemoveChild(IWorkareaItem subItem);

		void ClearChildren();

		MenuCommandState GetMenuCommandState(MenuCommand menuCommand);

		WorkareaItemPropertiesBase GetProperties();

		string GetHint();

		string GetDisplayName();

		string GetScript(string scriptType);

		MenuCommandList ExplorerMenuCommands { get; }

		MenuCommand Default { get; }

		string Name { get; }

		string ItemType { get; }

		SKBitmap Glyph { get; }

		SKColor? Color { get; }

		bool Expanded { get; set; }

		int ChildCount { get; }

		bool ShowChildCountInDBExplorer { get; }

		bool IsSystem { get; }

		bool IsDeleted { get; }

		IEnumerable<IWorkareaItem> Children { get; }

		IWorkareaItem Parent { get; set; }

		IWorkareaItem OldParent { get; set; }

		IWorkareaItem OldNextSibling { get; set; }

		IWorkareaItem OldPrevSibling { get; set; }
	}
}
