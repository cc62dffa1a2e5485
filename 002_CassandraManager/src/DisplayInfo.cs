using System;

/// <summary>
/// Model of the about box: the product title, the given text, the settings file path and the help
/// address. Rename sets the text and shows the box.
/// </summary>
internal sealed class DisplayInfo : ActionBase2, IDisplayInfo, IViewBase
{
	private readonly IValueFormatter settings;
	private string title;

	public DisplayInfo(IValueFormatter settings)
	{
		this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
		title = string.Empty;
	}

	public void Rename(string text)
	{
		title = text ?? string.Empty;
		Show();
	}

	protected override bool CanRun()
	{
		return true;
	}

	public string GetTitle()
	{
		return title;
	}

	public string GetFooterText()
	{
		return settings.GetDisplayTitle();
	}

	public string GetHeaderText()
	{
		return settings.GetActiveFilePath();
	}

	public string GetTooltip()
	{
		return settings.GetHelpUrl();
	}
}
