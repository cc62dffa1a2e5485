using Avalonia.Controls;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;

namespace ALRATO.Views.AvaloniaUI
{
    public partial class MainForm
    {
        public void AddWindow(IWindowView window)
        {
            var record = new MainFormWindowRecord(window);
            record.PageCloseButton.Click += PageCloseButtonClick;
            mWindowRecords.Add(record);
            // A new page may become selected; activation is the presenter's call.
            mLockActiveWindowChanging++;
            try
            {
                mTabPages.Add(record.Page);
            }
            finally
            {
                mLockActiveWindowChanging--;
            }
            mMainMenuConstructor.AddWindow(window);
        }

        private void CreateToolbarItem(MenuCommand command, bool beginGroup)
        {
            if (beginGroup && mToolbarPanel.Children.Count != 0)
                mToolbarPanel.Children.Add(new Separator { Width = 1, Height = 20 });
            var button = new Button
            {
                Tag = command,
                Content = command.Glyph != null ? (object)BitmapConvertor.ToAvaloniaImage(command.Glyph) : command.Caption
            };
            ToolTip.SetTip(button, command.Caption);
            button.Click += ToolbarItemClick;
            mToolbarPanel.Children.Add(button);
            mToolbarCommandButtons.Add(command, button);
        }
    }
}
