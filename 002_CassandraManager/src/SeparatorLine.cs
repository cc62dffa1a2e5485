using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Class used to graphically separate two parts of a dialog.
/// </summary>
internal sealed class SeparatorLine : StatusPanel
{
    private Color lineColor;

    private IContainer components;

    public SeparatorLine()
    {
        InitializeComponent();
        lineColor = Color.FromKnownColor(KnownColor.ScrollBar);
    }

    private void PaintLine(object sender, PaintEventArgs e)
    {
        Graphics graphics = e.Graphics;
        // Draws a colored line with a background-colored line below it at mid-height, inset by the
        // left and right padding.
        int num = base.Height / 2;
        graphics.DrawLine(new Pen(lineColor), base.Padding.Left, num - 1, base.Width - base.Padding.Right - 1, num - 1);
        graphics.DrawLine(new Pen(BackColor), base.Padding.Left, num, base.Width - base.Padding.Right - 1, num);
    }

    public Color GetLineColor()
    {
        return lineColor;
    }

    public void SetLineColor(Color color)
    {
        lineColor = color;
    }

    /// <summary>
    /// Repaints on resize so the line stays centered.
    /// </summary>
    private void HandleSizeChanged(object sender, EventArgs e)
    {
        Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        base.Name = EmbeddedStringTable.GetString(1324677271);
        base.Size = new Size(538, 4);
        base.SizeChanged += HandleSizeChanged;
        base.Paint += PaintLine;
        ResumeLayout(false);
    }
}
