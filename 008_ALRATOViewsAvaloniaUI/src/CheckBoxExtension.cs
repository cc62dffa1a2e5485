/*
 * Adds CheckBox helpers that register callbacks for changes of IsChecked, and remove them again,
 * through one ControlSubscribeManager that every CheckBox shares.
 */
using global::System;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Data;

namespace ALRATO.Views.AvaloniaUI {
    public static class CheckBoxExtension {
        private static readonly ControlSubscribeManager<CheckBox, bool?> gSubscribeManager = new ControlSubscribeManager<CheckBox, bool?>();

        /// <summary>
        /// The callback gets the nullable checked state, where null is the indeterminate state. A
        /// CheckBox can collect several callbacks.
        /// </summary>
        public static void SubscribeCheckedChanged(this CheckBox checkBox, Action<bool?> action) {
            gSubscribeManager.Subscribe(checkBox, ToggleButton.IsCheckedProperty, action);
        }

        public static void UnsubscribeAll(this CheckBox checkBox) {
            // Disposes only the subscriptions made through SubscribeCheckedChanged for this
            // CheckBox.
            gSubscribeManager.UnsubscribeAll(checkBox);
        }
    }
}
