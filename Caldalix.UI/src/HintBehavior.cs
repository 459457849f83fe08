namespace Caldalix.UI
{
	/// <summary>
	/// What a hint text box does with the user's text when the hint is shown again.
	/// </summary>
	public enum HintBehavior
	{
		/// <summary>
		/// The hint shows only while the box holds no text; typed text stays.
		/// </summary>
		RetainUserText,

		/// <summary>
		/// The hint replaces whatever the user typed.
		/// </summary>
		ReplaceUserText
	}
}
