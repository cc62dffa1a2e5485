/*
 * Extension methods for TextBox. Text and IsEnabled change subscriptions go through two shared
 * static ControlSubscribeManager instances, one per value type, and UnsubscribeAll drops a box's
 * subscriptions from both. ScroolDown moves the caret to the end of the text.
 */
using Avalonia.Controls;
using Avalonia.Input;
using ALRATO.Views.AvaloniaUI;
using System;

namespace ALRATO.Views.AvaloniaUI
{
	public static class TextBoxExtension
	{
		public static void SubscribeTextChanged(this TextBox textBox, Action<TextBox, string> action)
		{
            // The lambda captures the box, so the caller's action gets both the control and the
            // new value.
            gSubscribeStringManager.Subscribe(textBox, TextBox.TextProperty, (value) => action(textBox, value));
        }

        public static void SubscribeEnabledChanged(this TextBox textBox, Action<TextBox, bool> action)
        {
            gSubscribeBoolManager.Subscribe(textBox, InputElement.IsEnabledProperty, (value) => action(textBox, value));
        }

        public static void UnsubscribeAll(this TextBox textBox)
        {
            gSubscribeStringManager.UnsubscribeAll(textBox);
            gSubscribeBoolManager.UnsubscribeAll(textBox);
        }
        private static readonly ControlSubscribeManager<TextBox, string> gSubscribeStringManager = new ControlSubscribeManager<TextBox, string>();
        private static readonly ControlSubscribeManager<TextBox, bool> gSubscribeBoolManager = new ControlSubscribeManager<TextBox, bool>();

        public static void ScroolDown(this TextBox textBox)
        {
            // A caret index past any text length places the caret at the end, which brings the
            // last line into view.
            textBox.CaretIndex = int.MaxValue;
        }
    }
}
