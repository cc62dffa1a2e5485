/*
 * Builds the in-window Avalonia menu bar from a two-level list of menu commands and keeps it in
 * step with the workarea. CreateMainMenu turns each top-level command into a group and each child
 * into a clickable item. It records command-to-item pairs that UpdateMenuItem and the click
 * handler look up later, then appends the fixed Window menu that the constructor prepared. Window
 * entries are held in mWindowList, whose records tie a window view to its menu item and caption
 * text block, so captions can be renamed, the active window bolded and entries removed. Clicks are
 * mapped back to a MenuCommand or an IWindowView and raised through the two events.
 */
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Media;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ALRATO.Views.AvaloniaUI
{
    public partial class MainMenuConstructor : IMainMenuConstructor
    {
        public Control MenuControl { get => mMenu; }
        /// <summary>
        /// Only commands that went through CreateMenuItem appear here. Group commands are not
        /// registered.
        /// </summary>
        public IEnumerable<MenuCommand> MenuCommands { get => mMenuCommandItems.Keys; }

        public event MenuItemClicked OnMenuItemClicked;
        public event WindowItemClicked OnWindowItemClicked;

        public IButtonViewControl NextWindow { get; }
        public IButtonViewControl PrevWindow { get; }
        public IButtonViewControl CloseAllWindow { get; }
        public IButtonViewControl CloseAllButThisWindow { get; }

        private readonly Menu mMenu;
        /// <summary>
        /// This is bound as the menu's ItemsSource, so groups added to it later show up in the bar.
        /// </summary>
        private readonly ObservableCollection<MenuItem> mMenuGroups;
        private readonly IDictionary<MenuCommand, MenuItem> mMenuCommandItems = new Dictionary<MenuCommand, MenuItem>();

        private readonly MenuItem mWindowMenu;
        /// <summary>
        /// The fixed Window entries and the separator come first, and per-window items follow them.
        /// </summary>
        private readonly ObservableCollection<object> mWindowMenuItems;
        private readonly List<WindowRecord> mWindowList;

        /// <summary>
        /// The factory wraps the four Window-menu items as button view controls exposed through
        /// properties, so callers drive them without touching the menu items. Their order here is
        /// their order in the menu.
        /// </summary>
        public MainMenuConstructor(IViewControlFactory viewControlFactory)
        {
            mMenuGroups = new ObservableCollection<MenuItem>();

            // Menu object instance
            mMenu = new Menu()
            {
                Height = 25,
                ItemsSource = mMenuGroups
            };

            // Window controls
            mWindowMenuItems = new ObservableCollection<object>();
            mWindowMenu = new MenuItem
            {
                Header = "Window",
                ItemsSource = mWindowMenuItems
            };
            var closeAllMenuItem = new MenuItem()
            {
                Header = "Close All"
            };
            mWindowMenuItems.Add(closeAllMenuItem);
            CloseAllWindow = viewControlFactory.Create(closeAllMenuItem);

            var closeAllButMenuItem = new MenuItem()
            {
                Header = "Close All but This"
            };
            mWindowMenuItems.Add(closeAllButMenuItem);
            CloseAllButThisWindow = viewControlFactory.Create(closeAllButMenuItem);

            var prevMenuItem = new MenuItem()
            {
                Header = "Previous Window"
            };
            mWindowMenuItems.Add(prevMenuItem);
            PrevWindow = viewControlFactory.Create(prevMenuItem);

            var nextMenuItem = new MenuItem()
            {
                Header = "Next Window"
            };
            mWindowMenuItems.Add(nextMenuItem);
            NextWindow = viewControlFactory.Create(nextMenuItem);

            var separator = new Separator();
            separator.Classes.Add("menu");
            mWindowMenuItems.Add(separator);

            mWindowList = new List<WindowRecord>();
        }

        public void CreateMainMenu(MenuCommandList menuCommands, Window mainWindow)
        {
            foreach (var menuCommand in menuCommands)
            {
                // Group
                var groupItem = new MenuItem()
                {
                    Header = menuCommand.Caption,
                    Icon = BitmapConvertor.ToAvaloniaBitmap(menuCommand.Glyph)
                };
                mMenuGroups.Add(groupItem);

                // Menu items
                var items = new List<object>();
                foreach (var command in menuCommand.Children)
                {
                    // A child marked BeginGroup gets a separator placed before it. For example,
                    // children A, B (BeginGroup) and C give A, separator, B, C.
                    if (command.BeginGroup)
                        items.Add(new Separator() { Classes = { "menu" } });
                    items.Add(CreateMenuItem(command));
                }
                // ItemsSource is set once the list is complete, since a plain List does not report
                // items added later.
                groupItem.ItemsSource = items;
            }

            // The Window menu is added after every command group from this call, so it sits
            // rightmost.
            mMenuGroups.Add(mWindowMenu);
        }

        private MenuItem CreateMenuItem(MenuCommand command)
        {
            var item = new MenuItem()
            {
                Header = command.Caption,
            };
            if (command.Glyph != null)
                item.Icon = BitmapConvertor.ToAvaloniaBitmap(command.Glyph);

            item.Click += MenuItemClick;
            // Each command can be registered only once. Dictionary.Add throws ArgumentException on
            // a repeat, for example on a second CreateMainMenu call with the same list.
            mMenuCommandItems.Add(command, item);

            return item;
        }

        public bool UpdateMenuItem(MenuCommand menuCommand, IWorkareaItem item)
        {
            bool isEnabled;
            // A command without a registered item, such as a group header, returns false and
            // changes nothing.
            if (!mMenuCommandItems.TryGetValue(menuCommand, out MenuItem itemWidget))
            {
                return false;
            }

            // The command's own IsEnabledInMainMenu wins first. Otherwise the given item decides,
            // and with no item the entry is disabled. For example, a command not enabled on its
            // own, with an item whose state has Caption "Undo Paste" and Enabled true, is renamed
            // and enabled.
            if (menuCommand.IsEnabledInMainMenu(item))
            {
                isEnabled = true;
            }
            else if (item is object)
            {
                MenuCommandState state = item.GetMenuCommandState(menuCommand);
                // An empty caption keeps the current header text.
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

        public void UpdateWindowCaption(IWindowView window)
        {
            // The window must already be in mWindowList, because Find returns null otherwise.
            var wr = mWindowList.Find(r => r.Window == window);
            wr.TextBlock.Text = window.Caption;
        }

        public void UpdateActiveWindow(IWindowView window)
        {
            foreach (var r in mWindowList)
            {
                // Only the entry matching the window is bold. Passing a window that is not listed
                // leaves every entry normal.
                r.TextBlock.FontWeight = (r.Window == window) ? FontWeight.Bold : FontWeight.Normal;
            }
        }

        public bool RemoveWindow(IWindowView window)
        {
            var wr = mWindowList.Find(r => r.Window == window);
            // The handler is detached before removal, so the dropped item no longer raises
            // WindowItemClick.
            wr.MenuItem.Click -= WindowItemClick;
            mWindowMenuItems.Remove(wr.MenuItem);
            return mWindowList.Remove(wr);
        }

        private void MenuItemClick(object sender, RoutedEventArgs e)
        {
            // This reverse lookup scans the dictionary for the clicked item. Every item carrying
            // this handler was added to the dictionary in the same CreateMenuItem call, so First
            // finds it.
            var commandItem = mMenuCommandItems.First(p => p.Value == sender);
            OnMenuItemClicked.Invoke(commandItem.Key);
        }

        private void WindowItemClick(object sender, RoutedEventArgs e)
        {
            // The sender is matched against the stored menu items to recover the window view to
            // raise.
            var wr = mWindowList.Find(r => r.MenuItem == sender);
            OnWindowItemClicked.Invoke(wr.Window);
        }

        /// <summary>
        /// Ties one window view to its Window-menu item and the text block shown in it. The text
        /// block is kept separately so the caption and font weight can change without rebuilding
        /// the item.
        /// </summary>
        private class WindowRecord
        {
            internal WindowRecord(IWindowView window, TextBlock textBlock, MenuItem menuItem)
            {
                Window = window ?? throw new System.ArgumentNullException(nameof(window));
                TextBlock = textBlock ?? throw new System.ArgumentNullException(nameof(textBlock));
                MenuItem = menuItem ?? throw new System.ArgumentNullException(nameof(menuItem));
            }

            internal IWindowView Window { get; }
            internal TextBlock TextBlock { get; }
            internal MenuItem MenuItem { get; }
        }
    }
}
