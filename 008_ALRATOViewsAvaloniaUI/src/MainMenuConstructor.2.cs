using Avalonia.Controls;
using ALRATO.MVP.Views.WindowManager;

namespace ALRATO.Views.AvaloniaUI
{
    public partial class MainMenuConstructor
    {
        public void AddWindow(IWindowView window)
        {
            var textBlock = new TextBlock { Text = window.Caption };
            var item = new MenuItem { Header = textBlock };
            if (window.Glyph != null)
                item.Icon = BitmapConvertor.ToAvaloniaImage(window.Glyph);
            item.Click += WindowItemClick;
            // Window entries follow the fixed commands and separator of the Window menu.
            mWindowMenuItems.Add(item);
            mWindowList.Add(new WindowRecord(window, textBlock, item));
        }
    }
}
