/*
 * Names the slide transition kinds; members count from zero, so Appear is 0 and Random is 12.
 */
namespace Dranefen.Slideshow
{
	public enum TransitionType
	{
		Appear,
		Fade,
		FadeAndZoom,
		FadeAndZoomRotate,
		LeftEntrance,
		RightEntrance,
		LeftDoor,
		RightDoor,
		TopEntrance,
		BottomEntrance,
		TopDoor,
		BottomDoor,
		Random
	}
}
