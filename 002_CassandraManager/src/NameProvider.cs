using System;

/// <summary>
/// Supplies the code that names this machine.
/// </summary>
internal sealed class NameProvider : INameProvider
{
	public string GetCode()
	{
		return Environment.MachineName;
	}
}
