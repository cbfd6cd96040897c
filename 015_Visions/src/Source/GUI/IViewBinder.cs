using System.Windows.Forms;

#region IViewBinder
/// <summary>
/// Represents view that can be bound to control
/// </summary>
public interface IViewBinder
{
	/// <summary>
	/// Bind view to control
	/// </summary>
	/// <param name="control">Control to bind to</param>
	void BindTo(Control control);

	/// <summary>
	/// Detect, is view bound
	/// </summary>
	/// <returns>True if view is bound, else false</returns>
	bool IsBound();
}
#endregion
