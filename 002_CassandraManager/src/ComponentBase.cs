/*
 * Empty abstract base class with only a protected constructor: it holds no state and is created
 * only through derived classes.
 */
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid;
using System.Windows.Forms;

internal abstract class ComponentBase {
    protected ComponentBase() {
    }
}
