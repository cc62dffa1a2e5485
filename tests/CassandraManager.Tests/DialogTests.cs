using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

public class DialogTests
{
	// Created as the program creates it: through d.cs's registrations in a UnityServiceLocator.
	static ChangePasswordForm Create()
	{
		var container = new UnityServiceLocator();
		container.ConvertB<ControlBinder, ControlWrapperFactory>();
		container.ConvertA<IDataSource, ChangePasswordForm>();
		return (ChangePasswordForm)container.Resolve<IDataSource>();
	}

	static TextBox Box(Control editor) => editor.Controls.OfType<TextBox>().Single();

	[Fact]
	public void BindingsShowAssignedValuesAndReportOnlyWhatTheUserTypesOrClicks()
	{
		using (var form = Create())
		{
			IDataSource view = form;
			int typed = 0;
			view.GetNewPasswordBinding().Subscribe(s => typed++);
			view.GetUserNameBinding().Assign("admin");
			view.GetNewPasswordBinding().Assign("old");
			Assert.Equal("admin", Box(form.UserNameEdit).Text);
			Assert.Equal("old", Box(form.NewPasswordEdit).Text);
			Assert.Equal(0, typed);

			Box(form.NewPasswordEdit).Text = "s3cret";
			Assert.Equal("s3cret", view.GetNewPasswordBinding().Current());
			Assert.Equal(1, typed);

			// applyAllCheck, then showPasswordCheck, in ContentPanel's order.
			var checks = form.ContentPanel.Controls.OfType<CheckEdit>().Select(c => c.Controls.OfType<CheckBox>().Single()).ToList();
			view.GetShowPasswordBinding().Assign(true);
			Assert.Equal(new[] { false, true }, checks.Select(c => c.Checked));
			checks[0].Checked = true;
			Assert.True(view.GetApplyAllBinding().Current());
		}
	}

	[Fact]
	public void AcceptRunsOnlyWhenBothPasswordsMatchElseShowsTheError()
	{
		using (var form = Create())
		{
			IDataSource view = form;
			int accepted = 0;
			string shown = null;
			view.GetPrimaryView().AddSubscriber(s => accepted++);
			view.GetNewPasswordBinding().Assign("one");
			Box(form.ConfirmPasswordEdit).Text = "two";
			// The error box is modal: the timer ticks inside its loop, reads it and clicks its button.
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					var box = Application.OpenForms.OfType<MessageDialog>().FirstOrDefault();
					if (box == null || !box.Visible) return;
					timer.Stop();
					shown = box.GetMessage();
					box.LeftButton.PerformClick();
				};
				timer.Start();
				view.GetPrimaryView().Execute();
			}
			Assert.Equal(EmbeddedStringTable.GetString(1324696464), shown);
			Assert.Equal(0, accepted);

			Box(form.ConfirmPasswordEdit).Text = "one";
			view.GetPrimaryView().Execute();
			Assert.Equal(1, accepted);
		}
	}

	[Fact]
	public void EscapeOnTheYesNoCancelQuestionAnswersCancelNotNo()
	{
		// The question as d.cs registers it; it shows MessageDialog4 with its cancel button.
		var container = new UnityServiceLocator();
		container.ConvertA<IKeyedLookup, FormFieldReader>();
		// The dialog is modal: the timer ticks inside its loop and hands it an Escape key press.
		using (var timer = new Timer { Interval = 50 })
		{
			timer.Tick += (s, e) =>
			{
				var box = Application.OpenForms.OfType<MessageDialog4>().FirstOrDefault();
				if (box == null || !box.Visible) return;
				timer.Stop();
				// 0x100 is WM_KEYDOWN.
				Message escape = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
				box.PreProcessMessage(ref escape);
			};
			timer.Start();
			Assert.Equal(PromptResult.Cancel, container.Resolve<IKeyedLookup>().Ask("Save the changes?"));
		}
	}
}
