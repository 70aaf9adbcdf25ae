/// <summary>
/// Six dialog outcomes, numbered 0 to 5 from YES through CLOSED.
/// </summary>
public enum MNDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED		
}
