using global::System;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Data;

namespace ALRATO.Views.AvaloniaUI {
    public static class RadioButtonExtension {
        private static readonly ControlSubscribeManager<RadioButton, bool?> gSubscribeManager = new ControlSubscribeManager<RadioButton, bool?>();

        public static void SubscribeCheckedChanged(this RadioButton radioButton, Action<bool?> action) {
            // Shares IsCheckedProperty with CheckBox; the action also gets the value at subscribe
            // time.
            gSubscribeManager.Subscribe(radioButton, ToggleButton.IsCheckedProperty, action);
        }

        public static void UnsubscribeAll(this RadioButton radioButton) {
            gSubscribeManager.UnsubscribeAll(radioButton);
        }
    }
}
