/// <summary>
/// Ends a conversion when the user cancels the question of a step (the quality of the saved pictures).
/// The same class is declared in Code/VisionsManager/ProviderList.cs, which is not yet in the build: when that file
/// comes in, this one goes.
/// </summary>
internal sealed class ServiceException : System.Exception
{
    public override string Message
    {
        get
        {
            return "Not valid message";
        }
    }
}
