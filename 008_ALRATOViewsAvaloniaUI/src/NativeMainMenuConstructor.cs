/*
 * Builds the same menu structure as a platform native menu attached to the main window. The
 * constructor prepares the Window submenu with its four fixed commands and removes the first entry
 * of the application's native menu. CreateMainMenu then adds groups and items from the command
 * list, skipping commands marked hidden for the native menu, and installs the result on the
 * window. Later calls toggle command items and add, rename, check and remove window entries. The
 * active window is shown by a check mark, and clicks are mapped back to commands or window views
 * through the stored dictionary and records.
 */
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;
using System.Collections.Generic;
using System.Linq;

namespace ALRATO.Views.AvaloniaUI
{
    public class NativeMainMenuConstructor : IMainMenuConstructor
    {
        /// <summary>
        /// This is null because the native menu is not a layout control. CreateMainMenu attaches it
        /// to the window with NativeMenu.SetMenu instead.
        /// </summary>
        public Control MenuControl { get; } = null;
        public IEnumerable<MenuCommand> MenuCommands { get => mMenuCommandItems.Keys; }

        public event MenuItemClicked OnMenuItemClicked;
        public event WindowItemClicked OnWindowItemClicked;

        public IButtonViewControl NextWindow { get; }
        public IButtonViewControl PrevWindow { get; }
        public IButtonViewControl CloseAllWindow { get; }
        public IButtonViewControl CloseAllButThisWindow { get; }

        private readonly NativeMenu mMenu;

        private readonly NativeMenuItem mWindowMenu;
        private readonly List<WindowRecord> mWindowList = new List<WindowRecord>();

        private readonly IDictionary<MenuCommand, NativeMenuItem> mMenuCommandItems = new Dictionary<MenuCommand, NativeMenuItem>();

        public NativeMainMenuConstructor(IViewControlFactory viewControlFactory)
        {
            // Menu object instance
            mMenu = new NativeMenu();

            // Window controls
            mWindowMenu = new NativeMenuItem()
            {
                Header = "Window"
            };

            // A NativeMenuItem shows children only through its Menu, so the submenu is created
            // before the fixed entries are added to it.
            mWindowMenu.Menu = new NativeMenu();

            var closeAllMenuItem = new NativeMenuItem()
            {
                Header = "Close All"
            };
            mWindowMenu.Menu.Add(closeAllMenuItem);
            CloseAllWindow = viewControlFactory.Create(closeAllMenuItem);

            var closeAllButMenuItem = new NativeMenuItem()
            {
                Header = "Close All but This"
            };
            mWindowMenu.Menu.Add(closeAllButMenuItem);
            CloseAllButThisWindow = viewControlFactory.Create(closeAllButMenuItem);

            var prevMenuItem = new NativeMenuItem()
            {
                Header = "Previous Window"
            };
            mWindowMenu.Menu.Add(prevMenuItem);
            PrevWindow = viewControlFactory.Create(prevMenuItem);

            var nextMenuItem = new NativeMenuItem()
            {
                Header = "Next Window"
            };
            mWindowMenu.Menu.Add(nextMenuItem);
            NextWindow = viewControlFactory.Create(nextMenuItem);

            var separator = new NativeMenuItemSeparator();
            mWindowMenu.Menu.Add(separator);

            // REMOVE position No. 0 of the application menu.
            var menu = NativeMenu.GetMenu(Avalonia.Application.Current);
            // The menu comes from Avalonia.Application.Current, so each new instance of this class
            // removes another leading entry from the application-level menu.
            menu.Items.RemoveAt(0);
        }

        public void CreateMainMenu(MenuCommandList menuCommands, Window mainWindow)
        {
            foreach (var menuCommand in menuCommands)
            {
                // A hidden group is skipped whole, children included. Hidden children inside a
                // visible group are skipped one by one, and a skipped child marked BeginGroup
                // takes its separator with it.
                if (menuCommand.IsHiddenInNativeMenu)
                    continue;

                // Group
                var groupItem = new NativeMenuItem()
                {
                    Header = menuCommand.Caption,
                    Icon = BitmapConvertor.ToAvaloniaBitmap(menuCommand.Glyph),
                    Menu = new NativeMenu()
                };
                mMenu.Add(groupItem);

                // Menu items
                foreach (var command in menuCommand.Children)
                {
                    if (command.IsHiddenInNativeMenu)
                        continue;
                    if (command.BeginGroup)
                        groupItem.Menu.Add(new NativeMenuItemSeparator());
                    groupItem.Menu.Add(CreateMenuItem(command));
                }
            }

            // Window is inserted before the last group rather than appended. With groups File,
            // Edit and Help, Count - 1 is 2, so the order becomes File, Edit, Window, Help. At
            // least one visible group must exist for the index to be valid.
            mMenu.Items.Insert(mMenu.Items.Count - 1, mWindowMenu);

            // The menu is attached only after all groups and the Window menu are in place.
            NativeMenu.SetMenu(mainWindow, mMenu);
        }

        private NativeMenuItem CreateMenuItem(MenuCommand command)
        {
            var item = new NativeMenuItem()
            {
                Header = command.Caption,
            };
            if (command.Glyph != null)
                item.Icon = BitmapConvertor.ToAvaloniaBitmap(command.Glyph);

            item.Click += MenuItemClick;
            // As in the in-window menu, each command can be added only once, or Dictionary.Add
            // throws.
            mMenuCommandItems.Add(command, item);

            return item;
        }

        public bool UpdateMenuItem(MenuCommand menuCommand, IWorkareaItem item)
        {
            bool isEnabled;
            // Commands without an item, including those skipped as hidden, return false.
            if (!mMenuCommandItems.TryGetValue(menuCommand, out NativeMenuItem itemWidget))
            {
                return false;
            }

            // The same order applies here: the command's own rule first, then the item's state,
            // and otherwise disabled.
            if (menuCommand.IsEnabledInMainMenu(item))
            {
                isEnabled = true;
            }
            else if (item != null)
            {
                MenuCommandState state = item.GetMenuCommandState(menuCommand);
                if (state.Caption != string.Empty)
                    itemWidget.Header = state.Caption;
                isEnabled = state.Enabled;
            }
            else
            {
                isEnabled = false;
            }

            itemWidget.IsEnabled = isEnabled;
            return isEnabled;
        }

        public void AddWindow(IWindowView window)
        {
            // Window entries are checkbox items so UpdateActiveWindow can mark the active one with
            // IsChecked. They are added below the separator, after the four fixed commands.
            var item = new NativeMenuItem()
            {
                ToggleType = NativeMenuItemToggleType.CheckBox,
                Header = window.Caption,
            };
            item.Click += WindowItemClick;

            if (window.Glyph != null)
                item.Icon = BitmapConvertor.ToAvaloniaBitmap(window.Glyph);

            mWindowMenu.Menu.Add(item);
            // The record keeps the view and its item together for caption updates, check state,
            // removal and click mapping.
            mWindowList.Add(new WindowRecord(window, item));
        }

        public void UpdateWindowCaption(IWindowView window)
        {
            // The window must have been added through AddWindow, because Find returns null
            // otherwise.
            var wr = mWindowList.Find(r => r.Window == window);
            wr.MenuItem.Header = window.Caption;
        }

        public void UpdateActiveWindow(IWindowView window)
        {
            // Every entry is rewritten, so the previously active window is unchecked in the same
            // pass.
            foreach (var r in mWindowList)
                r.MenuItem.IsChecked = r.Window == window;
        }

        public bool RemoveWindow(IWindowView window)
        {
            var wr = mWindowList.Find(r => r.Window == window);
            // The handler is detached before the item leaves the submenu.
            wr.MenuItem.Click -= WindowItemClick;
            mWindowMenu.Menu.Items.Remove(wr.MenuItem);
            return mWindowList.Remove(wr);
        }

        private void MenuItemClick(object sender, System.EventArgs e)
        {
            // Every item with this handler was registered in CreateMenuItem, so the scan finds its
            // command.
            var commandItem = mMenuCommandItems.First(p => p.Value == sender);
            OnMenuItemClicked.Invoke(commandItem.Key);
        }

        private void WindowItemClick(object sender, System.EventArgs e)
        {
            var wr = mWindowList.Find(r => r.MenuItem == sender);
            OnWindowItemClicked.Invoke(wr.Window);
        }

        /// <summary>
        /// Pairs a window view with its checkbox item. No separate text block is needed because the
        /// item's Header holds the caption.
        /// </summary>
        private class WindowRecord
        {
            internal WindowRecord(IWindowView window, NativeMenuItem menuItem)
            {
                Window = window ?? throw new System.ArgumentNullException(nameof(window));
                MenuItem = menuItem ?? throw new System.ArgumentNullException(nameof(menuItem));
            }

            internal IWindowView Window { get; }
            internal NativeMenuItem MenuItem { get; }
        }
    }
}
