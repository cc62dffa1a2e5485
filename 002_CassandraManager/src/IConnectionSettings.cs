/// <summary>
/// View that exposes eight string values through the lettered getters A through H.
/// </summary>
internal interface IConnectionSettings : IViewBase
{
	string GetTextA();
	string GetTextB();
	string GetTextC();
	string GetTextD();
	string GetTextE();
	string GetTextF();
	string GetTextG();
	string GetTextH();
}
