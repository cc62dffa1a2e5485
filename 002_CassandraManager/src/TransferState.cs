/*
 * Plain holder for a transfer's offset, limit, total, position, enabled flag, label, target page
 * state and priority, with no checks between the values.
 */
using System.Windows.Forms;

internal sealed class TransferState
{
	private int offset;
	private int limit;
	private int total;
	private int position;
	private bool enabled;
	private string label;
	private PageState target;
	private int priority;

	public TransferState()
	{ 
		SetLabel(string.Empty);
		SetTarget(new PageState());
		SetPriority(0);
	}
	public int GetOffset()
	{ 
		return offset;
	}
	public void SetOffset(int pValue) 
	{
		offset=pValue;
	} 
	public int GetLimit()
	{ 
		return limit;
	}
	public void SetLimit(int pValue) 
	{
		limit=pValue;
	} 
	public int GetTotal()
	{ 
		return total;
	}
	public void SetTotal(int pValue) 
	{
		total=pValue;
	} 
	public int GetPosition()
	{ 
		return position;
	}
	public void SetPosition(int pValue) 
	{
		position=pValue;
	} 
	public bool IsEnabled()
	{ 
		return enabled;
	}
	public void SetEnabled(bool pValue) 
	{
		enabled=pValue;
	} 
	public string GetLabel()
	{ 
		return label;
	}
	public void SetLabel(string pValue) 
	{
		label=pValue;
	} 
	public PageState GetTarget()
	{ 
		return target;
	}
	public void SetTarget(PageState pValue) 
	{
		target=pValue;
	} 
	public int GetPriority()
	{ 
		return priority;
	}
	public void SetPriority(int pValue) 
	{
		priority=pValue;
	}
}
