/// <summary>
/// Value contracts that ControlBinder hands out for each kind of editor.
/// </summary>
internal interface ControlBinding : IValueStore<string>, IObservableSource {
}
internal interface CheckBinding : IValueStore<bool>, IObservableSource {
}
internal interface INumericBinding : IValueStore<decimal>, IObservableSource {
}
internal interface ColorSink : IValueStore<System.Drawing.Color>, IObservableSource {
}
internal interface ConfigSource : IObservableSource {
}
