// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (not served by any registry): the settings are kept; Windows Forms draws the controls.
using System;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	public sealed class SkinStyle
	{
		SkinStyle(string name) { Name = name; }
		public string Name { get; }
		public override string ToString() => Name;
		public static SkinStyle DevExpress { get; } = new SkinStyle("DevExpress Style");
		public static SkinStyle Blue { get; } = new SkinStyle("Blue");
		public static SkinStyle Caramel { get; } = new SkinStyle("Caramel");
		public static SkinStyle MoneyTwins { get; } = new SkinStyle("Money Twins");
		public static SkinStyle Office2019Black { get; } = new SkinStyle("Office 2019 Black");
	}

	public class UserLookAndFeel
	{
		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
		string skinName;
		LookAndFeelStyle style = LookAndFeelStyle.Skin;
		public bool UseDefaultLookAndFeel { get; set; } = true;
		public string SkinName { get => skinName ?? (this == Default ? "DevExpress Style" : Default.SkinName); set { skinName = value; } }
		public LookAndFeelStyle Style { get => style; set => style = value; }
		public string ActiveSkinName => UseDefaultLookAndFeel && this != Default ? Default.ActiveSkinName : SkinName;
		public void SetSkinStyle(SkinStyle skin) => SetSkinStyle(skin.Name);
		public void SetSkinStyle(string skinName) { this.skinName = skinName; style = LookAndFeelStyle.Skin; }
	}
}

namespace DevExpress.Skins
{
	public class Skin
	{
		public SkinColors Colors { get; } = new SkinColors();
	}

	// Named colours from the system palette (no skin art is drawn).
	public class SkinColors
	{
		public Color this[string name] => Enum.TryParse(name, out KnownColor k) ? Color.FromKnownColor(k) : name.EndsWith("Text") ? SystemColors.ControlText : SystemColors.Control;
	}

	public static class CommonSkins
	{
		static readonly Skin skin = new Skin();
		public static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) => skin;
	}
}
