/*
 * Selects all text in a FastColoredTextBox after three mouse releases, each within the timer
 * window of the one before. Other controls only have their clicks counted.
 */
using System;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using Timer = System.Windows.Forms.Timer;

internal sealed class TripleClickSelector
{
    private volatile int _clickCount;
    private readonly Timer _timer;
    private readonly Control _control;

    public TripleClickSelector(Control control)
    {
        _control = control ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324677300));
        _control.MouseUp += new MouseEventHandler(OnMouseUp);
        _timer = new Timer();
        // 0x190 is 400 ms. Every release restarts the timer, and if it elapses the count resets.
        _timer.Interval = 0x190;
        _timer.Tick += new EventHandler(OnTimerTick);
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
        _timer.Stop();
        _clickCount++;
        if (_clickCount == 3)
        {
            if (_control is FastColoredTextBox textBox)
            {
                textBox.SelectAll();
            }

            // Reset after a triple so that a fourth click starts a new count.
            _clickCount = 0;
        }

        if (_clickCount < 3)
        {
            _timer.Start();
        }
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        _timer.Stop();
        _clickCount = 0;
    }
}
