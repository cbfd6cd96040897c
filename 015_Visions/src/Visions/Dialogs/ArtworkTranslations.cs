namespace Dranefen.Languages
{
	/// <summary>
	/// Texts of the artwork progress.
	/// </summary>
	public enum ArtworkTranslations
	{
		CrossFadePerforming,
		CrossFadeCompleted,
		CrossFadeCancelled
	}

	/// <summary>
	/// The texts of the program in its language.
	/// </summary>
	public sealed class LanguageSupport
	{
		public static readonly LanguageSupport Instance = new LanguageSupport();

		public string GetTranslation(ArtworkTranslations text)
		{
			switch (text)
			{
				case ArtworkTranslations.CrossFadePerforming: return "Applying the artwork...";
				case ArtworkTranslations.CrossFadeCompleted: return "The artwork is done.";
				default: return "The artwork was cancelled.";
			}
		}
	}
}
