namespace ALRATO.MVP.Views.ViewControl
{
	public delegate void ViewControlVisibleChangedDelegate(IViewControl sender);

	/// <summary>
	/// A control of a view as a presenter sees it.
	/// </summary>
	public interface IViewControl
	{
		bool Enabled { get; set; }

		bool Visible { get; set; }

		void SetFocus();

		event ViewControlVisibleChangedDelegate OnVisibleChanged;
	}

	public delegate void ButtonControlChangedDelegate(IButtonViewControl sender);

	/// <summary>
	/// A handler sets cancel to true to stop the click.
	/// </summary>
	public delegate void ButtonControlBeforeClickDelegate(IButtonViewControl sender, ref bool cancel);

	public interface IButtonViewControl : IViewControl, System.Windows.Input.ICommand
	{
		string Caption { get; set; }

		string Hint { get; set; }

		void Click();

		event ButtonControlBeforeClickDelegate BeforeClick;

		event ButtonControlChangedDelegate OnClick;
	}

	public delegate void EditControlChangedDelegate<T>(IEditViewControl<T> sender);

	public interface IEditViewControl<T> : IViewControl
	{
		T Value { get; set; }

		bool ReadOnly { get; set; }

		void SelectAll();

		event EditControlChangedDelegate<T> ValueChanged;
	}

	public interface ITextViewControl : IEditViewControl<string>
	{
	}

	public interface ICheckViewControl : IEditViewControl<bool>
	{
	}

	public interface INumberViewControl : IEditViewControl<decimal>
	{
	}

	public interface IColorViewControl : IEditViewControl<SkiaSharp.SKColor>
	{
	}

	public interface IComboEditViewControl : IEditViewControl<string>
	{
		void SetItems(System.Collections.Generic.IEnumerable<string> items);
	}

	public interface ILabelViewControl : IViewControl
	{
		string Caption { get; set; }
	}
}
