using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Panel of the table copy (SchemaSyncJob through ScreenBinding): start and stop, source table,
/// target cluster, keyspace and table, replace flag, worker count, status lines and the run log.
/// </summary>
internal sealed class ImportSettingsPanel : ShortcutHostControl, ILogView, IPanelHost
{
	private readonly SimpleButton startButton = new SimpleButton();
	private readonly SimpleButton stopButton = new SimpleButton();
	private readonly TextEdit sourceEdit = new TextEdit();
	private readonly ComboBoxEdit clusterCombo = new ComboBoxEdit();
	private readonly ComboBoxEdit keyspaceCombo = new ComboBoxEdit();
	private readonly TextEdit targetEdit = new TextEdit();
	private readonly CheckEdit replaceCheck = new CheckEdit();
	private readonly ComboBoxEdit workersCombo = new ComboBoxEdit();
	private readonly LabelControl statusLabel = new LabelControl();
	private readonly LabelControl rowsLabel = new LabelControl();
	private readonly LabelControl rateLabel = new LabelControl();
	private readonly OutputView logView = new OutputView();
	private readonly PanelControl settingsPanel = new PanelControl();
	private readonly INodeSource startCommand;
	private readonly INodeSource stopCommand;
	private readonly ControlBinding sourceBinding;
	private readonly IStringListStore clusterBinding;
	private readonly ConfigSource statusBinding;
	private readonly IStringListStore keyspaceBinding;
	private readonly ControlBinding targetBinding;
	private readonly CheckBinding replaceBinding;
	private readonly IStringListStore workersBinding;
	private readonly ConfigSource rowsBinding;
	private readonly ConfigSource rateBinding;

	public ImportSettingsPanel(ControlBinder binder)
	{
		startButton.Text = "Start";
		startButton.SetBounds(12, 8, 90, 24);
		stopButton.Text = "Stop";
		stopButton.SetBounds(108, 8, 90, 24);
		settingsPanel.Controls.Add(startButton);
		settingsPanel.Controls.Add(stopButton);
		int y = 40;
		AddRow("Source table", sourceEdit, ref y);
		AddRow("Cluster", clusterCombo, ref y);
		AddRow("Keyspace", keyspaceCombo, ref y);
		AddRow("Target table", targetEdit, ref y);
		replaceCheck.Text = "Replace existing";
		AddRow(string.Empty, replaceCheck, ref y);
		AddRow("Workers", workersCombo, ref y);
		AddRow(string.Empty, statusLabel, ref y);
		AddRow(string.Empty, rowsLabel, ref y);
		AddRow(string.Empty, rateLabel, ref y);
		settingsPanel.Dock = DockStyle.Top;
		settingsPanel.Height = y + 8;
		logView.Dock = DockStyle.Fill;
		logView.Visible = false;
		Controls.Add(logView);
		Controls.Add(settingsPanel);
		Size = new Size(560, 480);
		startCommand = binder.BindSimpleButton(startButton);
		stopCommand = binder.BindSimpleButton(stopButton);
		sourceBinding = binder.BindText(sourceEdit, null);
		clusterBinding = binder.BindCombo(clusterCombo, null);
		statusBinding = binder.GetControlState(statusLabel);
		keyspaceBinding = binder.BindCombo(keyspaceCombo, null);
		targetBinding = binder.BindText(targetEdit, null);
		replaceBinding = binder.BindCheck(replaceCheck, null);
		workersBinding = binder.BindCombo(workersCombo, null);
		rowsBinding = binder.GetControlState(rowsLabel);
		rateBinding = binder.GetControlState(rateLabel);
	}

	private void AddRow(string caption, Control control, ref int y)
	{
		if (caption.Length != 0)
		{
			LabelControl label = new LabelControl();
			label.Text = caption;
			label.SetBounds(12, y + 3, 110, 20);
			settingsPanel.Controls.Add(label);
		}
		control.SetBounds(128, y, 300, 22);
		settingsPanel.Controls.Add(control);
		y += 28;
	}

	/// <summary>
	/// A run starts: the log is cleared and shown.
	/// </summary>
	public void Open()
	{
		logView.ClearOutput();
		logView.Visible = true;
	}

	/// <summary>
	/// A run has ended: the panel is brought to the front.
	/// </summary>
	public void Activate()
	{
		FindForm()?.Activate();
		Select();
		logView.ScrollToEnd();
	}

	/// <summary>
	/// Log line; an important one is shown in the secondary colour.
	/// </summary>
	public void SetTextA(string text, bool enabled)
	{
		if (enabled)
		{
			logView.AppendSecondary(text + Environment.NewLine);
		}
		else
		{
			logView.Append(text + Environment.NewLine);
		}
		logView.ScrollToEnd();
	}

	/// <summary>
	/// Error line, in the primary (warning) colour.
	/// </summary>
	public void SetTextB(string text)
	{
		logView.AppendPrimary(text + Environment.NewLine);
		logView.ScrollToEnd();
	}

	public void Close()
	{
		logView.Visible = false;
	}

	public INodeSource GetMenuA()
	{
		return startCommand;
	}

	public INodeSource GetMenuB()
	{
		return stopCommand;
	}

	public ControlBinding GetButtonA()
	{
		return sourceBinding;
	}

	public IStringListStore GetLabelA()
	{
		return clusterBinding;
	}

	public ConfigSource GetStatusBar()
	{
		return statusBinding;
	}

	public IStringListStore GetLabelB()
	{
		return keyspaceBinding;
	}

	public ControlBinding GetButtonB()
	{
		return targetBinding;
	}

	public CheckBinding GetFlag()
	{
		return replaceBinding;
	}

	public IStringListStore GetLabelC()
	{
		return workersBinding;
	}

	public ConfigSource GetStatusBarB()
	{
		return rowsBinding;
	}

	public ConfigSource GetStatusBarC()
	{
		return rateBinding;
	}
}
