/*
 * Copies text to the clipboard of FormBase.ParentWindow and blocks the caller until the
 * asynchronous set finishes.
 */
using global::Avalonia;
using global::Avalonia.Input.Platform;

namespace ALRATO.Views.AvaloniaUI {
    public static class Clipboard {
        public static void SetText(string value) {
            var cb = FormBase.ParentWindow.Clipboard;
            cb.SetTextAsync(value).Wait();
        }
    }
}
