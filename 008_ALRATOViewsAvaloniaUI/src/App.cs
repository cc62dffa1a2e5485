/*
 * Avalonia application class whose initialization loads the XAML markup that belongs to this
 * class.
 */
using global::System;
using global::Avalonia;
using global::Avalonia.Controls;
using global::Avalonia.Markup.Xaml;

namespace ALRATO.Views.AvaloniaUI {
    public class App : Application {
        public override void Initialize() {
            // Loads the compiled XAML paired with App, so any application resources and styles
            // declared there take effect.
            AvaloniaXamlLoader.Load(this);
        }

        public App() {
        }
    }
}
