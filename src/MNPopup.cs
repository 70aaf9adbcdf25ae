using System;

/// <summary>
/// Base of the native popups: the title and message shown, and OnComplete, which the popup invokes
/// with the answer.
/// </summary>
public class MNPopup : BaseWP8Popup
{
	public Action<MNDialogResult> OnComplete = delegate {};
}
