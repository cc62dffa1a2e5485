/*
 * Adds ComboBox helpers that register callbacks for changes of SelectedItem, and remove them
 * again, through one ControlSubscribeManager that every ComboBox shares.
 */
using global::System;
using global::Avalonia.Controls;
using global::Avalonia.Controls.Primitives;
using global::Avalonia.Data;

namespace ALRATO.Views.AvaloniaUI {
    public static class ComboBoxExtension {
        private static readonly ControlSubscribeManager<ComboBox, object?> gSubscribeManager = new ControlSubscribeManager<ComboBox, object?>();

        /// <summary>
        /// The callback gets the selected item as an object, which is null when nothing is
        /// selected.
        /// </summary>
        public static void SubscribeSelectedItemChanged(this ComboBox comboBox, Action<object?> action) {
            gSubscribeManager.Subscribe(comboBox, SelectingItemsControl.SelectedItemProperty, action);
        }

        public static void UnsubscribeAll(this ComboBox comboBox) {
            // Disposes only the subscriptions made through SubscribeSelectedItemChanged for this
            // ComboBox.
            gSubscribeManager.UnsubscribeAll(comboBox);
        }
    }
}
