/*
 * Holds observable collections of favorite menu items and script tab pages, which Avalonia
 * controls can bind to and follow as items are added or removed.
 */
using Avalonia.Controls;
using System.Collections.ObjectModel;

namespace ALRATO.Views.AvaloniaUI {
    class ScriptEditorDataModel {

        /// <summary>
        /// Get-only, so bound views keep the same collection instance and only its contents change.
        /// </summary>
        public ObservableCollection<MenuItem> FavoriteList { get; } = new ObservableCollection<MenuItem>();

        public ObservableCollection<TabItem> ScriptTabs { get; } = new ObservableCollection<TabItem>();

        public void ExecuteAll() {
        }

        public void ExecuteSelected() {
        }

        public void ExecuteUnderCursor() {
        }
    }
}
