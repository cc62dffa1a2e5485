/*
 * Avalonia control helpers. FindControlEx looks a named child up and turns a failed lookup into an
 * exception that names the missing control. HidePreviousSeparatorIfHidden keeps a separator placed
 * directly before a control in step with that control's visibility. It does this by watching
 * IsVisible and locating the control among its parent's logical children each time the value
 * changes.
 */
using global::System;
using global::Avalonia;
using global::Avalonia.Controls;
using global::Avalonia.Data;
using global::Avalonia.Interactivity;
using global::Avalonia.LogicalTree;
using global::Avalonia.Styling;

namespace ALRATO.Views.AvaloniaUI {
    public static class ControlExtension {
        /// <summary>
        /// Find child control of the given type and by name.
        /// </summary>
        public static TControl FindControlEx<TControl>(this Control control, string controlName) where TControl : Control {
            // FindControl searches by name, and the result must also match TControl, so a name
            // that belongs to another control type counts as not found.
            var foundControl = control.FindControl<TControl>(controlName);
            if (foundControl == null) {
                // The exception message is the control name followed by "not found.", which lets
                // callers use the result without a null check.
                throw new Exception($"{controlName} not found.");
            } else {
                return foundControl;
            }
        }

        public static void HidePreviousSeparatorIfHidden(this Control control) {
            // The observable reports every later change of IsVisible, so the separator follows the
            // control whenever it is shown or hidden.
            var o = control.GetObservable(Visual.IsVisibleProperty);
            o.Subscribe(new global::Avalonia.Reactive.AnonymousObserver<bool>(isVisible => {
                // The control's index is found again on every change, so the code still works if
                // siblings are added or moved after subscribing. control.Parent must be non-null
                // and logical, or the cast fails.
                for (int i = 0; i < ((ILogical)control.Parent).LogicalChildren.Count; i++) {
                    if (((ILogical)control.Parent).LogicalChildren[i] == control) {
                        if (i == 0) {
                            // no previous element.
                            return;
                        }
                        // Only the direct predecessor is considered. For children [Button,
                        // Separator, Item], hiding Item hides the Separator, but for [Separator,
                        // Button, Item] nothing changes.
                        if (!(((ILogical)control.Parent).LogicalChildren[i-1] is Separator separator)) {
                            // previous element is not a separator.
                            return;
                        }
                        // The current IsVisible value of the control is copied, so showing the
                        // control again also shows the separator.
                        separator.IsVisible = control.IsVisible;
                        return;
                    }
                }
            }));
        }

        static private void contextMenu_MenuOpened(object sender, RoutedEventArgs e) {
            // this is handler for the Avalonia menu problem that the CanExecute logic is not always invoked.
            // Need to call manualy.
            foreach (MenuItem item in (sender as ContextMenu)!.Items) {
                if (item.Command != null) {
                    var canExecute = item.Command.CanExecute(null);
                    item.IsEnabled = canExecute;
                    item.IsVisible = canExecute;
                }
            }
        }
    }
}
