/*
 * Builds and maintains the tab page that shows one window view in the main form. The page is a
 * TabItem whose header is a three-column grid holding an optional glyph, the caption and a small
 * close button. The constructor builds all of this once and passes the finished page to the
 * window's SetParent. Afterwards Update refreshes the caption, tooltip and colour from the window.
 * SetActiveWindow and the page's pointer handlers share one rule: the close button shows only
 * while the page is the selected tab or is under the pointer.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;
using System;

namespace ALRATO.Views.AvaloniaUI
{
    internal class MainFormWindowRecord
    {
        internal IWindowView Window { get; private set; }
        internal TabItem Page { get; private set; }
        internal Button PageCloseButton { get; private set; }

        private Grid mGridPanel = null;
        private TextBlock mPageTextBlock = null;

        internal MainFormWindowRecord(IWindowView window)
        {
            // A null window is rejected before CreateWindowPage runs, because every step there
            // reads the window's caption, hint, glyph and colour.
            Window = window ?? throw new ArgumentNullException(nameof(window));
            CreateWindowPage();
        }

        internal void Update()
        {
            // An empty hint leaves the earlier tooltip in place. A non-empty hint replaces it with
            // the hint alone, not with the caption-plus-hint text built at creation.
            if (Window.CaptionHint != string.Empty)
                ToolTip.SetTip(mGridPanel, Window.CaptionHint);
            mPageTextBlock.Text = Window.Caption;
            // Without a TabColor the current foreground is kept, so a colour set earlier stays.
            if (Window.TabColor.HasValue)
                mPageTextBlock.Foreground = Window.TabColor.Value.ToSolidBrush();
        }

        internal void SetActiveWindow(bool isActive)
        {
            // Hover keeps the button visible even on an inactive page, which matches the
            // PointerExited rule.
            PageCloseButton.IsVisible = isActive || Page.IsPointerOver;
        }

        private void CreateWindowPage()
        {
            Page = new TabItem();
            // Entering the page shows the button on any tab, selected or not.
            Page.PointerEntered += (e, a) =>
            {
                PageCloseButton.IsVisible = true;
            };
            Page.PointerExited += (e, a) =>
            {
                // On leaving, the button stays only if this page is the selected item of the
                // TabControl holding it. A page not yet inside a TabControl hides it.
                PageCloseButton.IsVisible = Page.Parent is TabControl tabControl && tabControl.SelectedItem == Page;
            };

            // Grid panel.
            mGridPanel = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
                MaxWidth = 300
            };

            // Tooltip.
            string pageTooltip = Window.CaptionHint != string.Empty ? Window.Caption + "\n" + Window.CaptionHint : Window.Caption;
            // With caption "Orders" and hint "Open orders" the tooltip is the caption, a newline,
            // then the hint. With an empty hint it is just "Orders".
            ToolTip.SetTip(mGridPanel, pageTooltip);

            // Window glyph.
            if (Window.Glyph is object)
            {
                Image windowGlyph = new Image()
                {
                    Source = BitmapConvertor.ToAvaloniaBitmap(Window.Glyph),
                    Stretch = Stretch.None,
                };
                mGridPanel.Children.Add(windowGlyph);
                Grid.SetColumn(windowGlyph, 0);
            }

            // Caption.
            mPageTextBlock = new TextBlock() { Text = Window.Caption, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Stretch, Margin = new Thickness(4, 0, 4, 0), TextTrimming = TextTrimming.CharacterEllipsis };
            if (Window.TabColor.HasValue)
                mPageTextBlock.Foreground = Window.TabColor.Value.ToSolidBrush();
            mGridPanel.Children.Add(mPageTextBlock);
            // Column 1 is the star column, so the caption gets whatever the 300-pixel MaxWidth
            // leaves after the glyph and the button, and is cut with an ellipsis.
            Grid.SetColumn(mPageTextBlock, 1);

            // Close button
            Image imageButton = new Image()
            {
                Source = ResourceLoader.LoadAvaloniaBitmap("close-page.png"),
                Stretch = Stretch.None,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
            ToolTip.SetTip(imageButton, "Close window");
            // The button copies the caption's Background into its fill and border once, so later
            // changes to the text block are not followed. It starts hidden until SetActiveWindow
            // or a pointer event shows it. No click handler is attached here.
            PageCloseButton = new Button()
            {
                Content = imageButton,
                Width = 20,
                Height = 20,
                Background = mPageTextBlock.Background,
                BorderBrush = mPageTextBlock.Background,
                IsVisible = false,
            };
            mGridPanel.Children.Add(PageCloseButton);
            Grid.SetColumn(PageCloseButton, 2);

            // Add to window page.
            Page.Header = mGridPanel;
            // This is called last, after Header is set, so the window receives a page whose header
            // is complete.
            Window.SetParent(Page);
        }
    }
}
