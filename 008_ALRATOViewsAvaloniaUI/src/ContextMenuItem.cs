/*
 * Plain data for one context menu entry: its caption, command, icon, shortcut and whether a
 * separator follows it.
 */
using global::System;
using global::System.Windows.Input;
using global::Avalonia.Input;
using global::Avalonia.Media.Imaging;

namespace ALRATO.Views.AvaloniaUI {
    public class ContextMenuItem {
        public string Caption { get; set; } = string.Empty;
        public ICommand? Command { get; set; }
        public Bitmap? Image { get; set; }
        public KeyGesture? Gesture { get; set; }
        public bool SeparatorAfter { get; set; }
    }
}
