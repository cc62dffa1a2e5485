/*
 * Groups the controls that make up one script tab (the tab page, and its header panel with icon,
 * text and close button) with a numeric page id and an optional script editor that is assigned
 * after construction.
 */
using Avalonia.Controls;

namespace ALRATO.Views.AvaloniaUI {
    public class ScriptEditorFormPageInfo {
        internal ScriptEditorFormPageInfo(int pageId, TabItem page, StackPanel headerPanel, Image pageImage, TextBlock pageText, Button pageCloseButton) {
            Page = page;
            PageId = pageId;
            HeaderPanel = headerPanel;
            PageIcon = pageImage;
            PageText = pageText;
            PageCloseButton = pageCloseButton;
        }

        public int PageId { get; }

        /// <summary>
        /// False until ScriptEditor is assigned, since the constructor leaves it null.
        /// </summary>
        public bool HasScriptEditor { get => ScriptEditor != null; }

        public ScriptEditorControlBase ScriptEditor { get; set; }

        public StackPanel HeaderPanel { get; }

        public TabItem Page { get; }

        public Image PageIcon { get; set; }

        public TextBlock PageText { get; set; }

        public Button PageCloseButton { get; }
    }
}
