/*
 * Tab-hosted view that implements the window-view contract, placing itself as the content of the
 * TabItem that it receives. Subclasses supply the glyph by overriding GetGlyph and react to being
 * shown by overriding AfterShow. Caption and CaptionHint start as empty strings, and TabColor
 * starts as null.
 */
using ALRATO.MVP.Views.WindowManager;
using global::Avalonia.Controls;
using SkiaSharp;

namespace ALRATO.Views.AvaloniaUI {
    public class ChildFormBase : UserControl, IWindowView {
        #region IWindowView

        public string Caption { get; set; } = string.Empty;
        public string CaptionHint { get; set; } = string.Empty;

        public SKBitmap? Glyph {
            get {
                // The value is computed on every read, so a subclass can return a different glyph
                // over time.
                return GetGlyph();
            }
        }
        public SKColor? TabColor { get; set; }

        public ChildFormBase() {
            Caption = string.Empty;
        }

        public void ShowWindow() {
            // ShowWindow only runs the AfterShow hook, which does nothing unless a subclass
            // overrides it.
            AfterShow();
        }

        public void CloseWindow() {
        }

        public virtual void SetActiveWindow(bool isActive) {
            mIsActiveWindow = isActive;
        }

        /// <summary>
        /// parent must be a TabItem, or the cast throws InvalidCastException. The view then becomes
        /// that tab's content.
        /// </summary>
        public void SetParent(object parent) {
            ((ContentControl)(TabItem)parent).Content = this;
        }

        #endregion

        protected virtual SKBitmap? GetGlyph() {
            return null;
        }

        protected virtual void AfterShow() {
        }

        #region Variables

        private bool mIsActiveWindow;

        #endregion

    }
}
