/// <summary>
/// Panel host with a font setter that takes a string and an int, three actions and a label binding.
/// </summary>
internal interface IStatsSource : IPanelHost {
	void SetFont(string p0, int p1);
	INodeSource GetSecondBinding();
	INodeSource GetThirdBinding();
	INodeSource GetFirstBinding();
	ControlBinding GetLabelBinding();
}
