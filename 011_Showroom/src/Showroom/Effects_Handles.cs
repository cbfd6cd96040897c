namespace Dranefen.Showroom
{
	/// <summary>
	/// The names of the parameters of the scene's effect that a thumbnail sets.
	/// </summary>
	internal static class Effects_Handles
	{
		public const string WorldMatrix = "World";
		public const string Color = "Color";
		public const string LightingEnabled = "Lighting";
		public const string Alpha = "Alpha";
		public const string HighlightAmount = "HighlightAmount";
		public const string PrimaryTextureEnabled = "Textured";
	}
}
