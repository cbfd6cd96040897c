/*
 * Declares five selection kinds as an enum.
 */
namespace Dranefen.Showroom
{
	public enum SelectionType
	{
		/// <summary>
		/// Single is zero, so default(SelectionType) is Single, not None.
		/// </summary>
		Single,
		Range,
		Multiple,
		MultipleRange,
		None
	}
}
