/*
 * The main application window; it carries out the main-form and window-manager view contracts for
 * a presenter layer. It hosts a database explorer tree with a details pane, a toolbar, a tab strip
 * of child windows and an in-window dialog host, and the DI constructor registers these in the
 * container. Window switching runs both ways: tab selection and window-menu clicks raise
 * OnActiveWindowChanging, and the presenter answers with SetActiveWindow.
 * mLockActiveWindowChanging suppresses the SelectionChanged events caused by those calls. Closing
 * is negotiated through OnViewClose and CloseView, and position, size and splitter sizes are saved
 * and restored through IMainFormView.Position.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using ALRATO.DI;
using ALRATO.MVP.Views.DBExplorerTree;
using ALRATO.MVP.Views.MainForm;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;
using ALRATO.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace ALRATO.Views.AvaloniaUI
{
    public partial class MainForm : FormBase, ALRATO.MVP.Views.MainForm.IMainFormView
        , ALRATO.MVP.Views.WindowManager.IWindowManagerView
    {
        private readonly DBExplorerControl mDBExplorer;
        private readonly DBExplorerDetailsControl mDBExplorerDetails;
        private readonly Panel mDBExplorerPanel;
        private readonly Panel mDBExplorerDetailsPanel;
        private readonly TextBlock mActiveTreeItemText;
        private readonly StackPanel mToolbarPanel;
        private readonly TabControl mMainTabControl;
        private readonly ObservableCollection<TabItem> mTabPages;
        /// <summary>
        /// Lets SetActiveItem enable or disable the toolbar button for a command alongside its menu
        /// item.
        /// </summary>
        private readonly IDictionary<MenuCommand, Button> mToolbarCommandButtons;
        private readonly Grid mMainGrid;
        private readonly Grid mDBExplorerGrid;
        /// <summary>
        /// Pairs each child window with its tab page and close button, so the tab events can find
        /// the window they refer to.
        /// </summary>
        private readonly List<MainFormWindowRecord> mWindowRecords;
        private readonly IMainMenuConstructor mMainMenuConstructor;
        private readonly DialogHostHelper mDialogHostHelper;

        /// <summary>
        /// Set only by CloseView. Once it is true, FormClosing lets the close go ahead.
        /// </summary>
        private bool mAllowClose;
        /// <summary>
        /// True while FormClosing is running OnViewClose, so a CloseView call from that handler
        /// does not call Close again.
        /// </summary>
        private bool mClosingForm;
        private ALRATO.MVP.Views.MainForm.MainFormViewPosition mPosition;
        /// <summary>
        /// A counter rather than a flag, so nested programmatic changes each add and remove their
        /// own hold.
        /// </summary>
        private int mLockActiveWindowChanging;

        /// <summary>
        /// Chains to the parameterless constructor first, so the explorer controls exist before
        /// they are registered as views.
        /// </summary>
        public MainForm(ALRATO.DI.IDIContainer diContainer, IViewControlFactory viewControlFactory, IMainMenuConstructor mainMenuConstructor) : this()
        {
            if (diContainer == null)
                throw new ArgumentNullException(nameof(diContainer));
            if (viewControlFactory == null)
                throw new ArgumentNullException(nameof(viewControlFactory));

            diContainer.RegisterInstance<IDBExplorerTreeView>(mDBExplorer);
            diContainer.RegisterInstance<IDBExplorerDetailsView>(mDBExplorerDetails);
            diContainer.RegisterInstance<IWindowManagerView>(this);
            var topGrid = this.FindControl<Grid>("topGrid");
            // Dialogs are layered over the XAML element named topGrid.
            mDialogHostHelper = new DialogHostHelper(this, topGrid);
            diContainer.RegisterInstance<IDialogHost>(mDialogHostHelper);

            // F3 starts a search in the explorer tree wherever focus is inside the window.
            this.KeyBindings.Add(new KeyBinding
            {
                Command = new FindInDBExplorerCommand(mDBExplorer),
                Gesture = new KeyGesture(Avalonia.Input.Key.F3)
            });

            mMainMenuConstructor = mainMenuConstructor ?? throw new ArgumentNullException(nameof(mainMenuConstructor));

            mMainMenuConstructor.OnMenuItemClicked += new MenuItemClicked((MenuCommand cmd) => OnMenuCommand(cmd));
            // Window-menu clicks made while the form is changing the active window itself are not
            // sent to the presenter.
            mMainMenuConstructor.OnWindowItemClicked += new WindowItemClicked((IWindowView window) =>
            {
                if (mLockActiveWindowChanging == 0)
                    DoActiveWindowChanging(window);
            });
            var dp = this.FindControlEx<DockPanel>("mainMenuDock");
            // A menu constructor may supply no menu control, and then the dock stays empty.
            if(mMainMenuConstructor.MenuControl != null)
                dp.Children.Add(mMainMenuConstructor.MenuControl);
        }


        public MainForm()
        {
            // The XAML must load first, because the following lookups find controls by name in it.
            InitializeComponent();
            mDBExplorerPanel = this.Find<Panel>("paDBExplorer");
            mDBExplorerDetailsPanel = this.Find<Panel>("paDetails");
            mDBExplorer = new DBExplorerControl();
            this.mDBExplorerPanel.Children.Add(this.mDBExplorer);

            mDBExplorerDetails = new DBExplorerDetailsControl { HorizontalAlignment = HorizontalAlignment.Stretch };
            this.mDBExplorerDetailsPanel.Children.Add(this.mDBExplorerDetails);

            mMainGrid = this.FindControl<Grid>("mainGrid");
            mDBExplorerGrid = this.FindControl<Grid>("explorerGrid");
            mActiveTreeItemText = this.FindControl<TextBlock>("activeTreeItemText");
            mToolbarPanel = this.FindControl<StackPanel>("toolbarPanel");
            mMainTabControl = this.FindControl<TabControl>("mainTabControl");
            mTabPages = new ObservableCollection<TabItem>();
            // The tab strip is bound to mTabPages, so tabs are added or removed through that
            // collection.
            mMainTabControl.ItemsSource = mTabPages;
            mToolbarCommandButtons = new Dictionary<MenuCommand, Button>();
            mWindowRecords = new List<MainFormWindowRecord>();
            // Hooked here, not in the XAML: Avalonia 11 raises SelectionChanged while the XAML loads.
            mMainTabControl.SelectionChanged += TabControl_SelectionChanged;
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        #region Class FindInDBExplorerCommand
        internal class FindInDBExplorerCommand : System.Windows.Input.ICommand
        {
            private readonly DBExplorerControl mDBExplorerControl;

            internal FindInDBExplorerCommand(DBExplorerControl dbExplorerControl)
            {
                mDBExplorerControl = dbExplorerControl ?? throw new ArgumentNullException(nameof(dbExplorerControl));
            }
            /// <summary>
            /// CanExecute always returns true, and CanExecuteChanged is never raised.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                mDBExplorerControl.Find();
            }

#pragma warning disable 0067
            [SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
            public event EventHandler CanExecuteChanged;
#pragma warning restore 0067
        }
        #endregion

        private void FormOpened(object sender, EventArgs e)
        {
            OnViewShown?.Invoke();
        }

        /// <summary>
        /// A user close succeeds only if an OnViewClose handler calls CloseView before returning.
        /// Trace: close clicked, mAllowClose false, OnViewClose runs, the presenter calls
        /// CloseView, mAllowClose becomes true, Close is skipped because mClosingForm is set, and
        /// e.Cancel ends false. Without that call, e.Cancel is true and the window stays open.
        /// </summary>
        private void FormClosing(object sender, WindowClosingEventArgs e)
        {
            if (mAllowClose)
                return;

            mClosingForm = true;
            try
            {
                OnViewClose();
                e.Cancel = !mAllowClose;
            }
            finally
            {
                mClosingForm = false;
            }
        }

        public void CloseView()
        {
            mAllowClose = true;

            // Outside FormClosing, Close is called here, and FormClosing then returns early
            // because mAllowClose is already set.
            if (!mClosingForm)
                Close();
        }

        public void SetMainMenuCommands(MenuCommandList menuCommands)
        {
            mMainMenuConstructor.CreateMainMenu(menuCommands, this);

            foreach (var item in menuCommands)
            {
                // Only the first child of each top-level item is passed true, whether or not that
                // child is shown. With children [hidden A, visible B], B is created with false.
                bool firstToob = true;
                foreach (var child in item.Children)
                {
                    if (child.VisibleInMainToolbar)
                        CreateToolbarItem(child, firstToob);
                    firstToob = false;
                }
            }
        }

        private void ToolbarItemClick(object sender, RoutedEventArgs e)
        {
            // The button's Tag carries the MenuCommand it stands for.
            var cmd = (MenuCommand)((Button)sender).Tag;
            OnMenuCommand?.Invoke(cmd);
        }

        public void SetActiveItem(IWorkareaItem item)
        {
            // A null item clears the label. Each command's enabled state from UpdateMenuItem is
            // copied to its toolbar button when it has one.
            mActiveTreeItemText.Text = item != null ? item.GetDisplayName() : string.Empty;

            foreach (var menuCommand in mMainMenuConstructor.MenuCommands)
            {
                bool isEnabled = mMainMenuConstructor.UpdateMenuItem(menuCommand, item);
                if (mToolbarCommandButtons.TryGetValue(menuCommand, out Button button))
                    button.IsEnabled = isEnabled;
            }
        }

        public void SetCaption(string caption)
        {
            Title = caption;
        }

        #region Make screenshots
        public void SetSizeForScreenshots()
        {
            if (WindowState == WindowState.Maximized)
                WindowState = WindowState.Normal;
            Width = 1214;
            Height = 757;
            mDBExplorerPanel.Width = 260;
        }
        public void SetSizeForScreenshots2()
        {
            if (WindowState == WindowState.Maximized)
                WindowState = WindowState.Normal;
            Width = 900;
            // The height keeps a width-to-height ratio of 1.9, about 473.7 pixels for a width of
            // 900.
            Height = 900 / 1.9;
            mDBExplorerPanel.Width = 260;
        }
        #endregion

        public void SetVisualTheme(ALRATO.MVP.Views.MainForm.ViewVisualTheme visualTheme)
        {
            AvaloniaVisualTheme avaloniaVisualTheme;
            switch (visualTheme)
            {
                case ALRATO.MVP.Views.MainForm.ViewVisualTheme.Light:
                    avaloniaVisualTheme = AvaloniaVisualTheme.Light;
                    break;
                case ALRATO.MVP.Views.MainForm.ViewVisualTheme.Dark:
                    avaloniaVisualTheme = AvaloniaVisualTheme.Dark;
                    break;
                default:
                    // An unknown value throws before any theme setting is changed.
                    throw new ArgumentOutOfRangeException(nameof(visualTheme));
            }
            ThemeManager.VisualTheme = avaloniaVisualTheme;
            ThemeManager.SetStyle(this);
            mDBExplorer.ApplyVisualTheme();
        }

        public void SetFontSize(int fontSize)
        {
        }

        /// <summary>
        /// Joins each monitor's working-area width with no separator, e.g. widths 1920 and 1280
        /// give "19201280". Saved positions are compared against this string.
        /// </summary>
        private string GetMonitors()
        {
            var monitors = this.Screens;
            string res = string.Empty;
            foreach (var monitor in monitors.All)
            {
                var width = monitor.WorkingArea.Width;
                res += width.ToString(CultureInfo.InvariantCulture);
            }
            return res;
        }
        ALRATO.MVP.Views.MainForm.MainFormViewPosition IMainFormView.Position
        {
            get
            {
                return new ALRATO.MVP.Views.MainForm.MainFormViewPosition
                {
                    Height = (int)Height,
                    Maximized = WindowState == WindowState.Maximized,
                    Monitors = GetMonitors(),
                    Width = (int)Width,
                    XPos = Position.X,
                    YPos = Position.Y,
                    DBExplorerWidth = (int)mMainGrid.ColumnDefinitions[0].ActualWidth,
                    DBExplorerDetailsHeight = (int)mDBExplorerGrid.RowDefinitions[2].ActualHeight
                };
            }
            set
            {
                // A position saved under a different monitor layout is ignored completely,
                // splitter sizes included.
                if (value.Monitors != GetMonitors())
                    return;

                mPosition = value;
                // Maximized wins over the saved coordinates. A saved window is moved only when x,
                // y, width and height are all positive, so one at x = 0 keeps its default place.
                // Splitter sizes are applied either way.
                if (value.Maximized)
                {
                    WindowState = WindowState.Maximized;
                }
                else if (value.XPos > 0 && value.YPos > 0 && value.Width > 0 && value.Height > 0)
                {
                    Position = new PixelPoint(value.XPos, value.YPos);
                    Width = value.Width;
                    Height = value.Height;
                }
                if (mPosition.DBExplorerWidth > 0)
                    mMainGrid.ColumnDefinitions[0].Width = new GridLength(mPosition.DBExplorerWidth);
                if (mPosition.DBExplorerDetailsHeight > 0)
                    mDBExplorerGrid.RowDefinitions[2].Height = new GridLength(mPosition.DBExplorerDetailsHeight);
            }
        }

        public event MainFormViewNotifyDelegate OnViewShown;

        public event MainFormViewCloseDelegate OnViewClose;

        public event MainFormViewMenuCommandDelegate OnMenuCommand;

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Selection changes made by SetActiveWindow or RemoveWindow are not reported back to
            // the presenter.
            if (mLockActiveWindowChanging != 0)
                return;

            var windowRecord = mWindowRecords.Find(r => r.Page == mMainTabControl.SelectedItem);
            if (windowRecord != null)
                DoActiveWindowChanging(windowRecord.Window);
        }

        private void PageCloseButtonClick(object sender, RoutedEventArgs e)
        {
            // The sender is matched by reference to the close button that belongs to each tab.
            var windowRecord = mWindowRecords.Find(item => item.PageCloseButton == sender);
            if (windowRecord != null)
                OnCloseWindowClick?.Invoke(windowRecord.Window);
        }

        private void DoActiveWindowChanging(IWindowView window)
        {
            OnActiveWindowChanging?.Invoke(window);
        }

        public void SetActiveWindow(IWindowView activeWindow)
        {
            // The window menu is updated even for null, before the early returns.
            mMainMenuConstructor.UpdateActiveWindow(activeWindow);

            if (activeWindow == null)
                return;

            MainFormWindowRecord activeWindowRecord = GetWindowRecord(activeWindow);
            if (activeWindowRecord == null)
                return;

            // The hold covers the tab selection, so its SelectionChanged event does not raise
            // OnActiveWindowChanging again.
            mLockActiveWindowChanging++;
            try
            {
                mMainTabControl.SelectedItem = activeWindowRecord.Page;

                foreach (MainFormWindowRecord record in mWindowRecords)
                    record.SetActiveWindow(record.Window == activeWindow);
            }
            finally
            {
                mLockActiveWindowChanging--;
            }
            // The windows themselves are told after the hold is released.
            foreach (MainFormWindowRecord record in mWindowRecords)
            {
                record.Window.SetActiveWindow(record.Window == activeWindow);
            }
        }

        public void WindowChanged(IWindowView window)
        {
            MainFormWindowRecord record = GetWindowRecord(window);
            if (record != null)
                record.Update();

            mMainMenuConstructor.UpdateWindowCaption(window);
        }

        private MainFormWindowRecord GetWindowRecord(IWindowView window)
        {
            MainFormWindowRecord record = mWindowRecords.Find(item => item.Window == window);
            return record;
        }

        public void RemoveWindow(IWindowView window)
        {
            MainFormWindowRecord record = GetWindowRecord(window);
            if (record == null)
                return;

            // The hold covers removing the page, which can move the tab selection and raise
            // SelectionChanged for a window that is being closed.
            mLockActiveWindowChanging++;
            try
            {
                record.PageCloseButton.Click -= PageCloseButtonClick;

                bool wasRemovedFromMenu = mMainMenuConstructor.RemoveWindow(window);
                bool wasRemovedFromTabs = mTabPages.Remove(record.Page);
            }
            finally
            {
                mLockActiveWindowChanging--;
            }
            mWindowRecords.Remove(record);
        }

        public void SetSupportHieroglyphs(bool supportHieroglyphs)
        {
        }

        /// <summary>
        /// These four window-navigation buttons come from the menu constructor.
        /// </summary>
        public IButtonViewControl NextWindow => mMainMenuConstructor.NextWindow;

        public IButtonViewControl PrevWindow => mMainMenuConstructor.PrevWindow;

        public IButtonViewControl CloseAllWindow => mMainMenuConstructor.CloseAllWindow;

        public IButtonViewControl CloseAllButThisWindow => mMainMenuConstructor.CloseAllButThisWindow;

        public event ALRATO.MVP.Views.WindowManager.WindowManagerViewCloseWindow OnCloseWindowClick;

        public event ALRATO.MVP.Views.WindowManager.MainFormViewActiveWindowChangingDelegate OnActiveWindowChanging;
    }
}
