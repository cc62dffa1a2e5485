using global::System;
using global::System.Collections.Generic;
using global::Avalonia;
using global::Avalonia.Controls;

namespace ALRATO.Views.AvaloniaUI {
    // generic class to enable subscribe/unsubscribe event for control which has not this feature
    public class ControlSubscribeManager<TControl, TValue> where TControl : Avalonia.Controls.Control {
        /// <summary>
        /// Controls are held as keys until UnsubscribeAll removes them, so a control is
        /// kept alive while it has subscriptions.
        /// </summary>
        private readonly Dictionary<TControl, List<IDisposable>> mSubscriptions = new Dictionary<TControl, List<IDisposable>>();

        public void Subscribe(TControl control, AvaloniaProperty<TValue> property, Action<TValue> action) {
            var observable = control.GetObservable(property);
            var disposableObserver = observable.Subscribe(new global::Avalonia.Reactive.AnonymousObserver<TValue>((data) => action(data)));
            if (!mSubscriptions.TryGetValue(control, out var disposalbes)) {
                disposalbes = new List<IDisposable>();
                mSubscriptions.Add(control, disposalbes);
            }
            disposalbes.Add(disposableObserver);
        }

        public void UnsubscribeAll(TControl control) {
            if (mSubscriptions.TryGetValue(control, out var disposables)) {
                foreach (var disposable in disposables) {
                    disposable.Dispose();
                }
                // Entries are removed; Subscribe adds a new one if the same control subscribes again.
                mSubscriptions.Remove(control);
            }
        }
    }
}
