using System;

namespace ALRATO.MVPCommon.ScriptEditor
{
	/// <summary>
	/// Kind and text are required and fixed. The other members are optional settings.
	/// </summary>
	public class CompletionItem
	{
		public CompletionItem(string itemKind, string text)
		{
			// Null, empty and whitespace-only values are all rejected.
			if (string.IsNullOrWhiteSpace(itemKind))
			{
				throw new ArgumentException(StringResolver.GetString(1202323691), StringResolver.GetString(1202323672));
			}
			if (string.IsNullOrWhiteSpace(text))
			{
				throw new ArgumentException(StringResolver.GetString(1202323501), StringResolver.GetString(1202323478));
			}
			this.bx = itemKind;
			this.bz = text;
			// Defaults to -1. Priority defaults to 0 and ReplaceText to null.
			this.PreferredCursorOffset = -1;
		}

		public string ItemKind
		{
			get
			{
				return this.bx;
			}
		}

		public string Text
		{
			get
			{
				return this.bz;
			}
		}

		public string ReplaceText
		{
			get
			{
				return this.ca;
			}
			set
			{
				this.ca = value;
			}
		}

		public string Description
		{
			get
			{
				return this.cb;
			}
			set
			{
				this.cb = value;
			}
		}

		public int Priority
		{
			get
			{
				return this.cc;
			}
			set
			{
				this.cc = value;
			}
		}

		public int PreferredCursorOffset
		{
			get
			{
				return this.cd;
			}
			set
			{
				this.cd = value;
			}
		}

		public bool ShowCompleteWindowWhenDone
		{
			get
			{
				return this.ce;
			}
			set
			{
				this.ce = value;
			}
		}

		private readonly string bx;

		private readonly string bz;

		private string ca;

		private string cb;

		private int cc;

		private int cd;

		private bool ce;
	}
}
