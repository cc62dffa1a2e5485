using System;

/// <summary>
/// Gives access to the background work controller.
/// </summary>
internal sealed class StatusService : IStatusService
{
	private readonly IFormController controller;

	public StatusService(IFormController controller)
	{
		this.controller = controller ?? throw new ArgumentNullException(nameof(controller));
	}

	public IFormController GetBasePath()
	{
		return controller;
	}
}
