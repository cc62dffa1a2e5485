/*
 * Binds a DevExpress ColorEdit and its optional label to a Color value, leaving all behavior to
 * EditorBinding2.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System.Runtime.CompilerServices;

#nullable disable

internal sealed class ColorPickerEditor : 
  EditorBinding2<Color>,
  ColorSink,
  IValueStore<Color>,
  IObservableSource
{
  public ColorPickerEditor(ColorEdit editor, LabelControl label = null) : base(editor, label)
  {
  }
}
