/// <summary>
/// Status service: hands out the controller that runs background work and reports its status.
/// </summary>
internal interface IStatusService : IStatusSource
{
}
