using System;

/// <summary>
/// A yes/no question. It asks through MNWP8Dialog, the project's yes/no popup, and hands the answer
/// on to OnComplete.
/// </summary>
public class MobileNativeDialog
{
	public Action<MNDialogResult> OnComplete = delegate {};

	public MobileNativeDialog(string title, string message)
	{
		MNWP8Dialog dialog = MNWP8Dialog.Create(title, message);
		dialog.OnComplete += OnDialogComplete;
	}

	void OnDialogComplete(MNDialogResult result)
	{
		OnComplete(result);
	}
}
