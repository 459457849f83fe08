namespace Caldalix.UI
{
	/// <summary>
	/// The appearance of the background of a Zenvitia container. None paints nothing of its own;
	/// Metallic paints the form's brushed metal; BrightWithBorder paints a tab body.
	/// </summary>
	public enum ZenvitiaControlBackgroundStyle
	{
		None,
		Metallic,
		BrightWithBorder,
		Lowered,
		Dialog,
		BackgroundMessagePanel,
		Deeper,
		Styled,
		Default2,
		Fill,
		BorderDotted,
		ClientColor,
		Panel,
		TabPage,
		GroupBox,
		White
	}
}
