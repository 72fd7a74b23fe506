namespace EvlaRex.Components.UI
{
	/// <summary>
	/// Icons drawn by <see cref="AwesomeIcon"/>. Each value is the glyph that IxneVia's
	/// FaNameToUnicodeConverter gives for the "fa-" name in the comment. The converter is a WPF
	/// IValueConverter, so a WinForms control can't load it where WPF doesn't exist: the glyphs
	/// are kept here as the values.
	/// </summary>
	public enum IconType
	{
		ChevronRight = 0xf054,     // fa-chevron-right
		Upload = 0xf093,           // fa-upload
		Download = 0xf019,         // fa-download
		Copy = 0xf0c5,             // fa-copy
		CaretSquareOUp = 0xf151,   // fa-caret-square-o-up
		CaretSquareODown = 0xf150, // fa-caret-square-o-down
		Star = 0xf005,             // fa-star
		List = 0xf03a              // fa-list
	}
}
