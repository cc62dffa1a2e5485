/*
 * Converts an Avalonia Color into a fully opaque solid brush.
 */
using global::Avalonia.Media;

namespace ALRATO.Views.AvaloniaUI {
    public static class ColorExtension {
        public static IBrush ToSolidBrush(this Color color) {
            // An opacity of 1.0 leaves the colour's own alpha as the only transparency.
            return new SolidColorBrush(color, 1.0f);
        }
    }
}
