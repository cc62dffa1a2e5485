using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartStopsAtTheActivationPageWithNoLicenceAndNoTrialDays()
	{
		var container = ProgramContainer.Create();
		bool? acceptEnabled = null;
		using (var timer = new Timer { Interval = 50 })
		{
			// The activation page is modal: read its continue button, then close it as a user would.
			timer.Tick += (s, e) =>
			{
				var page = Application.OpenForms.OfType<FormEditor>().FirstOrDefault();
				if (page == null || !page.Visible)
					return;
				timer.Stop();
				acceptEnabled = page.LeftButton.Enabled;
				page.Close();
			};
			timer.Start();
			new AppBootstrap(container).Run();
		}

		Assert.False(acceptEnabled);
		LicenseState state = container.Resolve<LicenseState>();
		Assert.False(state.IsLicensed());
		Assert.False(state.IsSubscribed());
		Assert.Equal(0, state.GetDaysLeft());
		Assert.True(state.HasNoDaysLeft());
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
	}
}
