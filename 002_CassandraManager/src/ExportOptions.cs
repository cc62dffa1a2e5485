using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// The version numbers tested in Notify go up to 7, the same as this priority value.
/// </summary>
[Priority(7)]
internal sealed class ExportOptions : IPageSink
{
	private string header;
	private string title;
	private string description;
	private string alias;
	private int priority;
	private bool isRequired;
	private string defaultValue;
	private string suffix;
	private bool isNullable;
	private bool isReadOnlyValue;
	private bool isVisible;
	private Color highlightColor;
	private string footer;
	private int size;
	private string format;
	private bool hasLimit;
	private string caption;
	private int timeout;
	private string label;
	private string hint;
	private bool isEnabled;
	private string tooltip;
	private string placeholder;
	private string status;
	private bool isChecked;
	private bool isHidden;
	private string separator;
	private string postfix;
	private bool isLocked;
	private string note;
	private string reason;
	private List<string> options;

	/// <summary>
	/// Size starts at 20 and timeout at 22; Notify uses 22 again as the fallback timeout.
	/// </summary>
	public ExportOptions()
	{
		SetTitle(string.Empty);
		SetDescription(string.Empty);
		SetAlias(string.Empty);
		this.options = new List<string>();
		SetPriority(0);
		SetHeader(string.Empty);
		SetDefaultValue(string.Empty);
		SetSuffix(string.Empty);
		SetSize(20);
		SetFormat(string.Empty);
		SetIsVisible(false);
		SetHasLimit(false);
		SetCaption(string.Empty);
		SetTimeout(22);
		SetLabel(string.Empty);
		SetHint(string.Empty);
		SetIsEnabled(false);
		SetTooltip(string.Empty);
		SetPlaceholder(string.Empty);
		SetHighlightColor(Color.Empty);
		SetStatus(string.Empty);
		SetIsChecked(false);
		SetIsHidden(false);
		SetSeparator(string.Empty);
		SetPostfix(string.Empty);
		SetIsLocked(false);
		SetNote(string.Empty);
		SetReason(string.Empty);
		SetFooter(string.Empty);
	}

	/// <summary>
	/// Writes the settings in a fixed order; dependent entries are written only when their
	/// controlling flag is set, so Notify must read them under the same conditions.
	/// </summary>
	public void Accept(IPropertyBag bag)
	{
		bag.SetText(EmbeddedStringTable.GetString(1324729068), GetTitle(), false);
		bag.SetText(EmbeddedStringTable.GetString(1324729027), GetDescription(), false);
		// Only the first option is also written under the single-value key used by versions 2 and
		// below.
		if (options.Count != 0)
		{
			bag.SetText(EmbeddedStringTable.GetString(1324729021), options[0], false);
		}
		bag.SetStringList(EmbeddedStringTable.GetString(1324728998), options);
		bag.SetText(EmbeddedStringTable.GetString(1324728978), GetHeader(), false);
		bag.SetNumber(EmbeddedStringTable.GetString(1324728990), GetPriority(), false);
		bag.SetBool(EmbeddedStringTable.GetString(1324728971), IsRequired());
		// Default value is written only when required, and suffix only when both required and
		// nullable.
		if (IsRequired())
		{
			bag.SetText(EmbeddedStringTable.GetString(1324728953), GetDefaultValue(), false);
			if (IsNullable())
			{
				bag.SetText(EmbeddedStringTable.GetString(1324665053), GetSuffix(), true);
			}
		}
		bag.SetBool(EmbeddedStringTable.GetString(1324728933), IsNullable());
		bag.SetNumber(EmbeddedStringTable.GetString(1324728921), GetSize(), false);
		bag.SetText(EmbeddedStringTable.GetString(1324728908), GetFormat(), false);
		// An empty color is left out so reading it back falls back to Color.Empty.
		if (GetHighlightColor() != Color.Empty)
		{
			bag.SetColor(EmbeddedStringTable.GetString(1324728869), GetHighlightColor());
		}
		bag.SetBool(EmbeddedStringTable.GetString(1324728856), IsVisible());
		bag.SetBool(EmbeddedStringTable.GetString(1324729330), HasLimit());
		// Caption, timeout, label and the enabled flag exist only when a limit is set; the tooltip
		// and placeholder or hint below depend further on enabled and nullable.
		if (HasLimit())
		{
			bag.SetText(EmbeddedStringTable.GetString(1324729313), GetCaption(), false);
			bag.SetNumber(EmbeddedStringTable.GetString(1324729327), GetTimeout(), false);
			bag.SetTextWithFlags(EmbeddedStringTable.GetString(1324729309), GetLabel(), true, false);
			bag.SetBool(EmbeddedStringTable.GetString(1324729291), IsEnabled());
			if (IsEnabled())
			{
				bag.SetText(EmbeddedStringTable.GetString(1324729248), GetTooltip(), false);
				if (IsNullable())
				{
					bag.SetTextWithFlags(EmbeddedStringTable.GetString(1324729236), GetPlaceholder(), true, true);
				}
			}
			else if (IsNullable())
			{
				bag.SetTextWithFlags(EmbeddedStringTable.GetString(1324729224), GetHint(), true, true);
			}
		}
		bag.SetText(EmbeddedStringTable.GetString(1324729210), GetStatus(), false);
		bag.SetBool(EmbeddedStringTable.GetString(1324729196), IsChecked());
		// The hidden, separator, postfix, locked, note and reason entries are written only when
		// checked.
		if (IsChecked())
		{
			bag.SetBool(EmbeddedStringTable.GetString(1324729179), IsHidden());
			bag.SetText(EmbeddedStringTable.GetString(1324729140), GetSeparator(), false);
			bag.SetText(EmbeddedStringTable.GetString(1324729135), GetPostfix(), true);
			bag.SetBool(EmbeddedStringTable.GetString(1324729098), IsLocked());
			bag.SetText(EmbeddedStringTable.GetString(1324729575), GetNote(), false);
			bag.SetText(EmbeddedStringTable.GetString(1324729537), GetReason(), true);
		}
		bag.SetText(EmbeddedStringTable.GetString(1324677353), GetFooter(), false);
	}

	/// <summary>
	/// Reads settings saved by an earlier or current version; fields absent from older versions
	/// keep their constructor values.
	/// </summary>
	public void Notify(IValueParser parser, int version)
	{
		// Title and description exist only from version 4.
		if (version >= 4)
		{
			SetTitle(parser.GetText(EmbeddedStringTable.GetString(1324729068), GetTitle(), false));
			SetDescription(parser.GetText(EmbeddedStringTable.GetString(1324729027), string.Empty, false));
		}
		// Versions 2 and below stored a single option; later versions store a list. Options are
		// appended to the existing list, so calling this twice duplicates them.
		if (version <= 2)
		{
			options.Add(parser.GetString(EmbeddedStringTable.GetString(1324729021), false));
		}
		else
		{
			parser.SaveNames(options, EmbeddedStringTable.GetString(1324728998));
		}
		SetHeader(parser.GetString(EmbeddedStringTable.GetString(1324728978), false));
		SetPriority(parser.GetInt(EmbeddedStringTable.GetString(1324728990)));
		SetIsRequired(parser.GetFlag(EmbeddedStringTable.GetString(1324728971)));
		// Nullable is read before the required branch because the suffix read inside it depends on
		// it.
		SetIsNullable(parser.GetFlag(EmbeddedStringTable.GetString(1324728933)));
		if (IsRequired())
		{
			SetDefaultValue(parser.GetString(EmbeddedStringTable.GetString(1324728953), false));
			if (IsNullable())
			{
				SetSuffix(parser.GetString(EmbeddedStringTable.GetString(1324665053), true));
			}
		}
		SetSize(parser.GetInt(EmbeddedStringTable.GetString(1324728921), GetSize()));
		if (version >= 4)
		{
			SetFormat(parser.GetText(EmbeddedStringTable.GetString(1324728908), GetFormat(), false));
		}
		SetHighlightColor(parser.GetColor(EmbeddedStringTable.GetString(1324728869), Color.Empty));
		// Colors whose name matches either of these stored names are treated as no highlight.
		if (GetHighlightColor().Name == EmbeddedStringTable.GetString(1324729535) || GetHighlightColor().Name == EmbeddedStringTable.GetString(1324672438))
		{
			SetHighlightColor(Color.Empty);
		}
		SetIsVisible(parser.GetFlag(EmbeddedStringTable.GetString(1324728856), IsVisible()));
		SetHasLimit(parser.GetFlag(EmbeddedStringTable.GetString(1324729330), false));
		if (HasLimit())
		{
			SetCaption(parser.GetText(EmbeddedStringTable.GetString(1324729313), string.Empty, false));
			SetTimeout(parser.GetInt(EmbeddedStringTable.GetString(1324729327), 22));
			SetLabel(parser.GetText(EmbeddedStringTable.GetString(1324729309), string.Empty, false));
			SetIsEnabled(parser.GetFlag(EmbeddedStringTable.GetString(1324729291), false));
			if (IsEnabled())
			{
				SetTooltip(parser.GetText(EmbeddedStringTable.GetString(1324729248), string.Empty, false));
				// Unlike Accept, the placeholder is read whenever enabled, even if not nullable,
				// in which case it was never written.
				SetPlaceholder(parser.GetText(EmbeddedStringTable.GetString(1324729236), string.Empty, true));
			}
			else if (IsNullable())
			{
				SetHint(parser.GetText(EmbeddedStringTable.GetString(1324729224), string.Empty, true));
			}
		}
		SetStatus(parser.GetText(EmbeddedStringTable.GetString(1324729210), string.Empty, false));
		SetIsChecked(parser.GetFlag(EmbeddedStringTable.GetString(1324729196), false));
		if (IsChecked())
		{
			SetIsHidden(parser.GetFlag(EmbeddedStringTable.GetString(1324729179), false));
			SetSeparator(parser.GetText(EmbeddedStringTable.GetString(1324729140), string.Empty, false));
			SetPostfix(parser.GetText(EmbeddedStringTable.GetString(1324729135), string.Empty, true));
			SetIsLocked(parser.GetFlag(EmbeddedStringTable.GetString(1324729098), false));
			SetNote(parser.GetText(EmbeddedStringTable.GetString(1324729575), string.Empty, false));
			SetReason(parser.GetText(EmbeddedStringTable.GetString(1324729537), string.Empty, true));
		}
		// The footer exists only from version 7; older files keep the empty default.
		if (version >= 7)
		{
			SetFooter(parser.GetString(EmbeddedStringTable.GetString(1324677353), false));
		}
	}

	public string GetHeader()
	{
		return header;
	}

	public void SetHeader(string value)
	{
		header = value;
	}

	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}

	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}

	public string GetAlias()
	{
		return alias;
	}

	public void SetAlias(string value)
	{
		alias = value;
	}

	public System.Collections.Generic.IReadOnlyList<string> GetOptions()
	{
		return options;
	}

	public void SetOptions(System.Collections.Generic.IReadOnlyList<string> value)
	{
		options = new System.Collections.Generic.List<string>(value);
	}

	public int GetPriority()
	{
		return priority;
	}

	public void SetPriority(int value)
	{
		priority = value;
	}

	public bool IsRequired()
	{
		return isRequired;
	}

	public void SetIsRequired(bool value)
	{
		isRequired = value;
	}

	public string GetDefaultValue()
	{
		return defaultValue;
	}

	public void SetDefaultValue(string value)
	{
		defaultValue = value;
	}

	public string GetSuffix()
	{
		return suffix;
	}

	public void SetSuffix(string value)
	{
		suffix = value;
	}

	public bool IsNullable()
	{
		return isNullable;
	}

	public void SetIsNullable(bool value)
	{
		isNullable = value;
	}

	public bool IsReadOnlyValue()
	{
		return isReadOnlyValue;
	}

	public void SetIsReadOnlyValue(bool value)
	{
		isReadOnlyValue = value;
	}

	public bool IsVisible()
	{
		return isVisible;
	}

	public void SetIsVisible(bool value)
	{
		isVisible = value;
	}

	public Color GetHighlightColor()
	{
		return highlightColor;
	}

	public void SetHighlightColor(Color value)
	{
		highlightColor = value;
	}

	public string GetFooter()
	{
		return footer;
	}

	public void SetFooter(string value)
	{
		footer = value;
	}

	public int GetSize()
	{
		return size;
	}

	public void SetSize(int value)
	{
		size = value;
	}

	public string GetFormat()
	{
		return format;
	}

	public void SetFormat(string value)
	{
		format = value;
	}

	public bool HasLimit()
	{
		return hasLimit;
	}

	public void SetHasLimit(bool value)
	{
		hasLimit = value;
	}

	public string GetCaption()
	{
		return caption;
	}

	public void SetCaption(string value)
	{
		caption = value;
	}

	public int GetTimeout()
	{
		return timeout;
	}

	public void SetTimeout(int value)
	{
		timeout = value;
	}

	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public string GetHint()
	{
		return hint;
	}

	public void SetHint(string value)
	{
		hint = value;
	}

	public bool IsEnabled()
	{
		return isEnabled;
	}

	public void SetIsEnabled(bool value)
	{
		isEnabled = value;
	}

	public string GetTooltip()
	{
		return tooltip;
	}

	public void SetTooltip(string value)
	{
		tooltip = value;
	}

	public string GetPlaceholder()
	{
		return placeholder;
	}

	public void SetPlaceholder(string value)
	{
		placeholder = value;
	}

	public string GetStatus()
	{
		return status;
	}

	public void SetStatus(string value)
	{
		status = value;
	}

	public bool IsChecked()
	{
		return isChecked;
	}

	public void SetIsChecked(bool value)
	{
		isChecked = value;
	}

	public bool IsHidden()
	{
		return isHidden;
	}

	public void SetIsHidden(bool value)
	{
		isHidden = value;
	}

	public string GetSeparator()
	{
		return separator;
	}

	public void SetSeparator(string value)
	{
		separator = value;
	}

	public string GetPostfix()
	{
		return postfix;
	}

	public void SetPostfix(string value)
	{
		postfix = value;
	}

	public bool IsLocked()
	{
		return isLocked;
	}

	public void SetIsLocked(bool value)
	{
		isLocked = value;
	}

	public string GetNote()
	{
		return note;
	}

	public void SetNote(string value)
	{
		note = value;
	}

	public string GetReason()
	{
		return reason;
	}

	public void SetReason(string value)
	{
		reason = value;
	}
}
