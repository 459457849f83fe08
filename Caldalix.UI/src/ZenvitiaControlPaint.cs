namespace Caldalix.UI
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;


	/// <summary>
	/// This class consist only of static methods that paint various Zenvitia controls.
	/// </summary>
	public static class ZenvitiaControlPaint
	{
		#region Fields

		/// <summary>
		/// Specifies the horizontal continuation of a Safari-style tab strip towards the available drawing area's
		/// left and right sides.
		/// </summary>
		public const int				SafariTabStripSideMargin			= 16;

		/// <summary>
		/// Specifies the distance between a ribbon's icon (or the ribbon rectangle's outline in case there is not
		/// icon) and the usable drawing area of the ribbon.
		/// </summary>
		private const int				ribbonMargin						= 8;
		/// <summary>
		/// Specifies the horizontal padding between a Safari-style tab's usable area and the tab's text.
		/// </summary>
		private const int				safariTabCaptionPaddingX			= 4;
		/// <summary>
		/// Specifies the vertical padding between a Safari-style tab's usable area and the tab's text.
		/// </summary>
		private const int				safariTabCaptionPaddingY			= 4;
		/// <summary>
		/// Specifies the amount by which the currently selected Safari-style tab is "clipped" whenever the tab strip
		/// is not focused.
		/// </summary>
		private const int				safariSelectedTabClip				= 3;
		/// <summary>
		/// Specifies the number of pixels by which the Aqua-style tab body and the tab strip are rounded.
		/// </summary>
		private const int				tabBodyCornerRadius					= 7;
		/// <summary>
		/// Specifies the horizontal padding between an Aqua-style tab's usable area and the tab's text.
		/// </summary>
		private const int				tabCaptionPaddingX					= 8;
		/// <summary>
		/// Specifies the vertical padding between an Aqua-style tab's usable area and the tab's text.
		/// </summary>
		private const int				tabCaptionPaddingY					= 4;
		/// <summary>
		/// Specifies the number of pixels by which the Aqua-style tab strip is rounded.
		/// </summary>
		private const int				tabStripCornerRadius				= 5;
		private static Bitmap					metallicBackgroundBitmap;
		private static readonly Brush	metallicBrush;

		#endregion


		#region Construction

		/// <summary>
		/// Initializes the <see cref="ZenvitiaControlPaint"/> class.
		/// </summary>
		static ZenvitiaControlPaint()
		{
			Bitmap			metallicBitmap;


			// The brushed-metal texture is loaded from an embedded resource. If the resource is
			// missing or unreadable, the type initializer throws and every member of this class
			// fails from then on.
			metallicBitmap						= new Bitmap( Assembly.GetExecutingAssembly().GetManifestResourceStream( "Caldalix.UI.brushed2.bmp" ));
			// The texture tiles, so it repeats across any area it fills.
			metallicBrush						= new TextureBrush( metallicBitmap, WrapMode.Tile );
		}

		#endregion

		#region Methods

		private static Rectangle CreateFocusRectangle( Rectangle bounds )
		{
			// The bounds are inset by 2 on each side, then grown by 1 in width and height. For
			// example, (0, 0, 100, 22) becomes (2, 2, 97, 19).
			bounds.Inflate( -2, -2 );
			bounds.Width						+= 1;
			bounds.Height						+= 1;

			return bounds;
		}

		private static void DrawParentSizeGrip( Graphics graphics, Control control )
		{
			ZenvitiaForm		enclosingForm;


			enclosingForm						= control.FindForm() as ZenvitiaForm;
			// A ZenvitiaForm whose grip style is Hide gets no grip. Other forms are ignored.
			if( enclosingForm != null && enclosingForm.SizeGripStyle != SizeGripStyle.Hide )
			{
				Rectangle	enclosingFormSizeGripBounds;

				enclosingFormSizeGripBounds		= enclosingForm.GetSizeGripBounds();
				// The grip bounds come in form client coordinates and must be moved into this
				// control's coordinates before drawing.
				enclosingFormSizeGripBounds.Location	= PointToClient( enclosingForm, control, enclosingFormSizeGripBounds.Location );

				// Making the enclosing form responsible for painting the size grip'N'background will not cut it because
				// (1) without BackgroundStyle.Opaque we might get artifacts, but with it the enclosing form will not
				// be able to paint at all (but it won't get notified of this fact -- DefWndProc for WM_ERASEBKGND
				// intercepts it), and (2) Forms cannot be enclosed in another form in the designer.
				ControlPaint.DrawSizeGrip( graphics, Color.Transparent, enclosingFormSizeGripBounds );
			}
		}

		/// <summary>
		/// Paints a ribbon-like list of grouped captions and icons with the specified dimensions and configuration.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> in whose device space to paint.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the ribbon.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the ribbon's items.
		/// </param>
		/// <param name="groupNames">
		/// A <see cref="System.String"/> array representing the individual captions' group display names.
		/// Multiple captions can be displayed within one group and can thus share the same display name.
		/// </param>
		/// <param name="font">
		/// The font to use when painting the individual captions.
		/// </param>
		/// <param name="icons">
		/// An <see cref="System.Drawing.Icon"/> array representing the individual icons used when painting each
		/// caption. Null icons are painted as an empty outline.
		/// </param>
		/// <param name="iconSize">
		/// The size of each icon.
		/// </param>
		/// <param name="selectedIndex">
		/// The index of the item to draw with a focus cue.
		/// </param>
		/// <param name="pressedIndex">
		/// The index of the item to draw in a pressed (highlighted) state.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="graphics"/>, <paramref name="captions"/>, <paramref name="groupNames"/>,
		/// <paramref name="font"/>, or <paramref name="icons"/> is null.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="groupNames"/> or <paramref name="icons"/> doesn't have the same size as
		/// <paramref name="captions"/>.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Either <paramref name="selectedIndex"/> or <paramref name="pressedIndex"/> is smaller than -1 or
		/// greater than or equal to the number of captions in <paramref name="captions"/>.
		/// </exception>
		/// <seealso cref="MeasureRibbonItems"/>
		public static void DrawRibbon( Graphics graphics, Rectangle bounds, string[] captions, string[] groupNames,
			Font font, Icon[] icons, Size iconSize, int selectedIndex, int pressedIndex )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( captions, "captions" );
			Exceptions.ThrowIfNull( groupNames, "groupNames" );
			if( groupNames.Length != captions.Length )
				throw new ArgumentException( "Argument groupNames must have the same number of elements as argument captions.",
					"groupNames" );
			Exceptions.ThrowIfNull( font, "font" );
			Exceptions.ThrowIfNull( icons, "icons" );
			if( icons.Length != captions.Length )
				throw new ArgumentException( "Argument icons must have the same number of elements as argument captions.",
					"icons" );
			// Both indexes accept −1 for none, up to captions.Length − 1.
			Exceptions.ThrowIfOutOfRangeIncludeMin( selectedIndex, "selectedIndex", -1, captions.Length );
			Exceptions.ThrowIfOutOfRangeIncludeMin( pressedIndex, "pressedIndex", -1, captions.Length );

			string[]				uniqueGroupNames;
			Rectangle[]				uniqueGroupsBounds;
			Rectangle[]				individualIconsBounds;
			Rectangle[]				individualCaptionsBounds;
			bool					hasIcons;


			MeasureRibbonItems( graphics, bounds, captions, groupNames, font, icons, iconSize, out uniqueGroupNames, out uniqueGroupsBounds, out individualIconsBounds,
				out individualCaptionsBounds, out hasIcons );

			using( Font boldFont = new Font( font, FontStyle.Bold ))
				for( int groupIndex = 0; groupIndex < uniqueGroupNames.Length; groupIndex++ )
				{
					Rectangle			groupBounds							= uniqueGroupsBounds[groupIndex];

					// Shade every other group.
					if( groupIndex % 2 > 0 )
						using( Brush shadeBrush = new SolidBrush( Colors.GetShadowLightLightColor() ))
							graphics.FillRectangle( shadeBrush, groupBounds );

					// Separate the groups by a line.
					using( Pen separatorPen = new Pen( Colors.GetShadowLightColor() ))
						graphics.DrawLine( separatorPen, groupBounds.Left, groupBounds.Bottom, groupBounds.Right, groupBounds.Bottom );

					// Draw the group's caption.
					if( uniqueGroupNames[groupIndex] != null )
					{
						// The caption box is inset by the ribbon margin, matching the inset
						// MeasureRibbonItems used for its layout.
						groupBounds.Inflate( -ribbonMargin, -ribbonMargin );
						graphics.DrawString( uniqueGroupNames[groupIndex].ToString(), boldFont, SystemBrushes.WindowText, groupBounds,
							StringFormats.RibbonGroup );
					}

					// Draw the icons and captions associated with the current group name.
					for( int captionIndex = 0; captionIndex < captions.Length; captionIndex++ )
					{
						// Each group scans all captions and draws only those with its name, so
						// captions keep their input order within a group.
						if( groupNames[captionIndex] != uniqueGroupNames[groupIndex] )
							continue;

						if( hasIcons )
						{
							// A null icon is drawn as an outlined box, and only this box shows the
							// pressed tint. Real icons look the same whether pressed or not.
							if( icons[captionIndex] == null )
							{
								if( captionIndex == pressedIndex )
									using( Brush pressedBrush = new SolidBrush( Color.FromArgb( 128, SystemColors.Highlight )))
										graphics.FillRectangle( pressedBrush, individualIconsBounds[captionIndex] );

								using( Pen outlinePen = new Pen( Colors.GetShadowLightColor() ))
									graphics.DrawRectangle( outlinePen, individualIconsBounds[captionIndex] );
							}
							else
								using( Icon sizedIcon = new Icon( icons[captionIndex], iconSize ))
									graphics.DrawIcon( sizedIcon, individualIconsBounds[captionIndex] );
						}

						// The pressed caption fills its box with the highlight color and uses the
						// highlight text color. The focus cue for the selected item is drawn last
						// so it stays on top.
						if( captionIndex == pressedIndex )
						{
							graphics.FillRectangle( SystemBrushes.Highlight, individualCaptionsBounds[captionIndex] );
							graphics.DrawString( captions[captionIndex], font, SystemBrushes.HighlightText,
								individualCaptionsBounds[captionIndex], StringFormats.RibbonItem );
						}
						else
							graphics.DrawString( captions[captionIndex], font, SystemBrushes.WindowText,
								individualCaptionsBounds[captionIndex], StringFormats.RibbonItem );

						if( captionIndex == selectedIndex )
							ControlPaint.DrawFocusRectangle( graphics, individualCaptionsBounds[captionIndex] );
					}
				}
		}

		/// <summary>
		/// Paints a ribbon-like tab control with the specified dimensions and configuration. Requires data of the
		/// specified tabs, a font, and the tabs' icons. In addition, the index of the selected tab, the currently pressed
		/// tab, and the <see cref="Graphics"/> object to paint on, are required. Instances of this class can only
		/// change the appareance of one tab at a time. Multiple tabs can not be painted in different configurations
		/// (selected, pressed ,etc.) simultaneously.
		/// The Safari-style tabs do not require to host a panel; instead they can simply be drawn and tracked.
		/// This style requires the enclosing form to draw its own size grip. Especially in case of
		/// <see cref="Form"/>s it is recommended to overrride <see cref="Form.OnPaintBackground"/> to call
		/// <see cref="ZenvitiaForm.DrawSizeGrip"/>.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> in whose device space to paint.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the Safari-style tab control.
		/// </param>
		/// <param name="tabStripMinHeight">
		/// The minimum height of the Safari-style tab control's tab-strip or -1 to disable enforcing a minimum height.
		/// </param>
		/// <param name="leftMargin">
		/// The margin between the tab strip's upper left corner and the first tab.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the tabs.
		/// </param>
		/// <param name="font">
		/// The font to use when painting the tabs' captions.
		/// </param>
		/// <param name="selectedIndex">
		/// The index of the tab to draw in a selected state.
		/// </param>
		/// <param name="trackedIndex">
		/// The index of the tab to draw in a tracked (hot) state.
		/// </param>
		/// <param name="closeButtonTrackedIndex">
		/// The index of the tab whose close button to draw in a tracked (hot) state and whether to draw the close
		/// button at all.
		/// </param>
		/// <param name="closeButtonPressedIndex">
		/// The index of the tab whose close button to draw in a pressed (captured) state and whether to draw the
		/// close button at all.
		/// </param>
		/// <param name="drawFocusCue">
		/// Whether to draw a focus cue around the selected tab.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="graphics"/>, <paramref name="captions"/>, or <paramref name="font"/> is null.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Either <paramref name="selectedIndex"/>, <paramref name="trackedIndex"/>,
		/// <paramref name="closeButtonTrackedIndex"/>, or <paramref name="closeButtonPressedIndex"/> is smaller
		/// than -1 or greater than or equal to the number of captions in <paramref name="captions"/>; or
		/// <paramref name="leftMargin"/> is less than 0.
		/// </exception>
		/// <remarks>
		/// This control does not draw a size grip in the its respective lower right corner for <see cref="Form"/>s
		/// because of the aforementioned problems. Also, <see cref="ZenvitiaPanel"/>s cannot exist as the only child
		/// of another panel in the designer.
		/// </remarks>
		/// <seealso cref="DrawTabControl"/>
		public static void DrawSafariTabStrip( Graphics graphics, Rectangle bounds, int tabStripMinHeight, int leftMargin,
			string[] captions, Font font, int selectedIndex, int trackedIndex, int closeButtonTrackedIndex,
			int closeButtonPressedIndex, bool drawFocusCue )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( captions, "captions" );
			Exceptions.ThrowIfNull( font, "font" );
			Exceptions.ThrowIfOutOfRangeIncludeMin( selectedIndex, "selectedIndex", -1, captions.Length );
			Exceptions.ThrowIfOutOfRangeIncludeMin( trackedIndex, "trackedIndex", -1, captions.Length );
			Exceptions.ThrowIfOutOfRangeIncludeMin( closeButtonTrackedIndex, "closeButtonTrackedIndex", -1, captions.Length );
			Exceptions.ThrowIfOutOfRangeIncludeMin( closeButtonPressedIndex, "closeButtonPressedIndex", -1, captions.Length );
			Exceptions.ThrowIfOutOfRange( leftMargin, "leftMargin", 0, int.MaxValue );

			// The layout below reads the first and last tab bounds, so an empty tab list must
			// return before that.
			if( captions.Length == 0 )
				return;

			Rectangle[]				individualTabsBounds;
			Rectangle[]				closeButtonsBounds;
			Rectangle				tabStripBounds						= MeasureSafariTabStrip( graphics, bounds, tabStripMinHeight,
				leftMargin, captions, font, out individualTabsBounds,
				out closeButtonsBounds );
			Rectangle				tabsBounds;
			Rectangle				fillRectangle;
			SolidBrush				surfaceBrush, surfaceHotBrush;
			Pen						outlinePen;


			// Normalize the tab strip's bounds.
			tabStripBounds.Width					-= 1;
			// The right and bottom edges are pulled in by one pixel so the outline lines drawn on
			// them stay inside the bounds.
			tabStripBounds.Height					-= 1;

			// Calculate the areas left and right of the tab strip, limited by the outside bounds.
			Rectangle				leftFillRectangle					= new Rectangle( tabStripBounds.Left, tabStripBounds.Top,
				individualTabsBounds[0].Left - tabStripBounds.Left, tabStripBounds.Height );

			Rectangle				rightFillRectangle					= new Rectangle(
				individualTabsBounds[individualTabsBounds.Length - 1].Right, tabStripBounds.Top,
				tabStripBounds.Right - individualTabsBounds[individualTabsBounds.Length - 1].Right,
				tabStripBounds.Height );

			using( surfaceBrush = new SolidBrush( SafariColors.GetSurfaceNormalColor() ))
			using( surfaceHotBrush = new SolidBrush( SafariColors.GetSurfaceHotColor() ))
			using( outlinePen = new Pen( SafariColors.GetOutlineColor() ))
			{
				// Fill the tab strip's surrounding area.
				if( trackedIndex != 0 || selectedIndex == 0 )
					graphics.FillRectangle( surfaceBrush, leftFillRectangle );
				graphics.DrawLine( outlinePen, leftFillRectangle.Left, leftFillRectangle.Top, leftFillRectangle.Right,
					leftFillRectangle.Top );
				graphics.DrawLine( outlinePen, leftFillRectangle.Left, leftFillRectangle.Top, leftFillRectangle.Left,
					leftFillRectangle.Bottom );
				graphics.DrawLine( outlinePen, leftFillRectangle.Left, leftFillRectangle.Bottom, leftFillRectangle.Right,
					leftFillRectangle.Bottom );

				// The right-hand area runs from the last tab's right edge to the strip's right
				// edge and is always filled with the normal surface.
				graphics.FillRectangle( surfaceBrush, rightFillRectangle );
				graphics.DrawLine( outlinePen, rightFillRectangle.Left, rightFillRectangle.Top, rightFillRectangle.Right,
					rightFillRectangle.Top );
				graphics.DrawLine( outlinePen, rightFillRectangle.Right, rightFillRectangle.Top, rightFillRectangle.Right,
					rightFillRectangle.Bottom );
				graphics.DrawLine( outlinePen, rightFillRectangle.Left, rightFillRectangle.Bottom, rightFillRectangle.Right,
					rightFillRectangle.Bottom );

				// Fill each tab's area and paint the separator lines between them.
				for( int index = 0; index < individualTabsBounds.Length; index++)
				{
					// Get the tab's bounds and make room for the bottom line.
					tabsBounds						= individualTabsBounds[index];
					tabsBounds.Height				-= 1;

					if( index == selectedIndex )
					{
						// Fill the bottom part of the tab strip and draw a line under it.
						graphics.FillRectangle( surfaceBrush, tabsBounds.Left, tabsBounds.Top + tabsBounds.Height - safariSelectedTabClip,
							tabsBounds.Width, safariSelectedTabClip );
						graphics.DrawLine( outlinePen, tabsBounds.Left, tabsBounds.Bottom, tabsBounds.Right, tabsBounds.Bottom );

						// Prepare the remaining rectangle to include all remaining paths.
						tabsBounds.Height				-= safariSelectedTabClip;
					}
					else
					{
						// Fill the rectangle's surface.
						if( index == trackedIndex )
						{
							fillRectangle						= tabsBounds;
							if( index == 0 )
							{
								// For the first tab the hot fill grows leftwards to the start of
								// the strip, covering the left margin that was not filled above.
								fillRectangle.Width					= fillRectangle.Right - leftFillRectangle.Left;
								fillRectangle.X						= leftFillRectangle.Left;
							}
							graphics.FillRectangle( surfaceHotBrush, fillRectangle );
						}
						else
							graphics.FillRectangle( surfaceBrush, tabsBounds );

						graphics.DrawLine( outlinePen, tabsBounds.Left, tabsBounds.Top, tabsBounds.Right, tabsBounds.Top );
					}

					// Draw the line at the rectangle's right side whenever its right neighbor isn't the selected tab.
					if( index != selectedIndex - 1 )
						graphics.DrawLine( outlinePen, tabsBounds.Right, tabsBounds.Top, tabsBounds.Right, tabsBounds.Bottom );

					// Draw the line at the rectangle's lower side.
					graphics.DrawLine( outlinePen, tabsBounds.Right, tabsBounds.Bottom, tabsBounds.Left, tabsBounds.Bottom );

					// Draw the line at the rectangle's left side whenever its left neighbor isn't the selected tab.
					if( index != selectedIndex + 1 )
					{
						// Draw the line at the rectangle's left side whenever this not the very first tab or if the tab
						// currently selected. This behavior supports continuity of the tab strip.
						if( index != 0 || index == selectedIndex)
						graphics.DrawLine( outlinePen, tabsBounds.Left, tabsBounds.Bottom, tabsBounds.Left, tabsBounds.Top );
					}
				}

				// Draw close buttons.
				using( PropertyRollback rollback = new PropertyRollback( graphics, "SmoothingMode", SmoothingMode.HighQuality ))
				{
					SolidBrush				trackedSurfaceBackgroundBrush;
					Color					foregroundColor;
					Rectangle				penBounds;


					for( int index = 0; index < closeButtonsBounds.Length; index++)
					{
						// Put a relief behind the close button and fill its surface.
						if( index == closeButtonPressedIndex )
							trackedSurfaceBackgroundBrush					= surfaceHotBrush;
						else if( index == closeButtonTrackedIndex )
							trackedSurfaceBackgroundBrush					= surfaceHotBrush;
						else
							trackedSurfaceBackgroundBrush					= surfaceBrush;

						// A dark lower-left half arc and a light upper-right half arc form a
						// sunken rim. The fill that follows covers the inside of the circle and
						// leaves only the rim's outer edge visible.
						graphics.DrawArc( SystemPens.ControlDarkDark, closeButtonsBounds[index], 135, 180 );
						graphics.DrawArc( SystemPens.Control, closeButtonsBounds[index], -45, 180 );
						graphics.FillEllipse( trackedSurfaceBackgroundBrush, closeButtonsBounds[index] );

						// Draw the button's cross.
						if( index == closeButtonPressedIndex )
							foregroundColor					= SafariColors.GetTextPressedColor();
						else if( index == closeButtonTrackedIndex )
							foregroundColor					= SafariColors.GetTextTrackedColor();
						else
							foregroundColor					= SafariColors.GetSurfaceNormalColor();

						penBounds							= closeButtonsBounds[index];
						// The cross is inset by 2/7 of the button size on each side. For example,
						// a 14-pixel button is inset by 4, which leaves a 6-pixel square, and the
						// pen is 6 / 3 = 2 pixels wide.
						penBounds.Inflate( (int) Math.Round( penBounds.Width * -2 / 7f ),
							(int) Math.Round( penBounds.Height * -2 /7f ));
						using( Pen penBackground = new Pen( foregroundColor, Math.Abs( penBounds.Width / 3f )))
						{
							graphics.DrawLine( penBackground, penBounds.Left, penBounds.Top, penBounds.Right, penBounds.Bottom );
							graphics.DrawLine( penBackground, penBounds.Left, penBounds.Bottom, penBounds.Right, penBounds.Top );
						}
					}
				}
			}

			// Draw the tab strip's texts.
			using( Brush	surfaceNormalBrush = new SolidBrush( SafariColors.GetTextColor() ))
				for( int index = 0; index < captions.Length; index++)
				{
					tabsBounds						= individualTabsBounds[index];
					// Captions begin after the close button plus two caption paddings and are
					// shortened by the selected-tab clip, so text lines up in both selected and
					// unselected tabs.
					tabsBounds.X					+= closeButtonsBounds[0].Width + safariTabCaptionPaddingX * 2;
					tabsBounds.Width				-= closeButtonsBounds[0].Width + safariTabCaptionPaddingX * 2;
					tabsBounds.Height				-= safariSelectedTabClip;

					graphics.DrawString( captions[index], font, surfaceNormalBrush, tabsBounds,
						StringFormats.SafariTabControl);
				}

			// Draw the tab strip's focus cue.
			if( drawFocusCue )
				for( int index = 0; index < individualTabsBounds.Length; index++)
				{
					if( index == selectedIndex )
					{
						tabsBounds						= individualTabsBounds[index];
						// The focus rectangle leaves out the clipped strip and the bottom outline
						// line.
						tabsBounds.Height				-= safariSelectedTabClip + 1;
						tabsBounds						= CreateFocusRectangle( tabsBounds );
						ControlPaint.DrawFocusRectangle( graphics, tabsBounds );
						break;
					}
				}
		}

		/// <summary>
		/// Paints a special grip intended for use in a splitter. The normal appearance is a disk with a sunken 3D effect
		/// on top of it. For use in a <see cref="ZenvitiaSplitter"/>, both the background and the disk can be either default system
		/// or custom colors.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to paint on.
		/// </param>
		/// <param name="bounds">
		/// The splitter grip's bounds.
		/// </param>
		/// <param name="style">
		/// The style to use when painting the splitter's grip.
		/// </param>
		/// <param name="isHorizontal">
		/// Whether the grip is painted as part of a horizontal <see cref="ZenvitiaSplitter"/>.
		/// </param>
		/// <param name="isTracked">
		/// Whether the mouse is currently positioned over the splitter grip.
		/// </param>
		/// <param name="isPressed">
		/// Whether the splitter grip is currently captured.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="graphics"/> is null.
		/// </exception>
		/// <exception cref="InvalidEnumArgumentException">
		/// <paramref name="style"/> is not a valid value for the <see cref="SplitterGripStyle"/> enumeration.
		/// </exception>
		public static void DrawSplitterGrip( Graphics graphics, Rectangle bounds, SplitterGripStyle style,
			bool isHorizontal, bool isTracked, bool isPressed )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfInvalidEnumValue( (int) style, "style", typeof( SplitterGripStyle ));

			// The circle style ignores the tracked and pressed state.
			if( style == SplitterGripStyle.Circle )
			{
				DrawSunkenCircle( graphics, bounds );
			}
			else
			{	// Check properties in an order that makes them revealable for the user.
				// Pressed is checked before tracked, and tracked before normal, so a pressed grip
				// always shows the pressed fill.
				if( isPressed )
					DrawSunkenTrianglePointingLeftOrRight( graphics, bounds, SystemBrushes.ControlDarkDark,
						style == SplitterGripStyle.LeftArrow );
				else if( isTracked )
					DrawSunkenTrianglePointingLeftOrRight( graphics, bounds, SystemBrushes.Control,
						style == SplitterGripStyle.LeftArrow );
				else
					DrawSunkenTrianglePointingLeftOrRight( graphics, bounds, metallicBrush,
						style == SplitterGripStyle.LeftArrow );
			}
		}

		/// <summary>
		/// Paints a circle glyph.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to paint the glyph on.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the glyph to paint.
		/// </param>
		/// <remarks>
		/// The glyph is of the same height and width as <paramref name="bounds"/> is large. The glyph is filled
		/// with a diagonal gradient and overlaid with a lighter inner part in a 3D sunken appearance.
		/// </remarks>
		private static void DrawSunkenCircle( Graphics graphics, Rectangle bounds )
		{
			using( PropertyRollback rollback = new PropertyRollback( graphics, "SmoothingMode", SmoothingMode.HighQuality ))
			{
				GraphicsPath	path;
				RectangleF		secondRectangle;


				using( Brush brush = new LinearGradientBrush( bounds, SystemColors.ControlText, SystemColors.ControlLightLight,
					LinearGradientMode.ForwardDiagonal ))
					graphics.FillEllipse( brush, bounds );

				using( path = new GraphicsPath())
				{	// Draw the inner ellipse.
					// The inner shape runs along the lower-right quarter of the outer circle, then
					// back along the upper-left quarter of a copy shifted down and right by a
					// third of its size. Filling this crescent gives the lighter inner part.
					path.AddArc( bounds, 90, -90);
					secondRectangle						= bounds;
					secondRectangle.Offset( secondRectangle.Width / 3, secondRectangle.Height / 3 );
					path.AddArc( secondRectangle, -90, -90);
					path.CloseAllFigures();
					using( Brush brush = new LinearGradientBrush( secondRectangle, SystemColors.ControlLightLight, SystemColors.Control, LinearGradientMode.ForwardDiagonal ))
						graphics.FillPath( brush, path );
				}
			}
		}

		/// <summary>
		/// Paints a triangluar glyph pointing to the left or right.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to paint the glyph on.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the glyph to paint.
		/// </param>
		/// <param name="fillBrush">
		/// The <see cref="Brush"/> instance to use for filling the triangle or null to skip filling the button.
		/// </param>
		/// <param name="pointsLeft">
		/// Whether the triangle points to the left (true) or right (false).
		/// </param>
		/// <remarks>
		/// The glyph is of the same height and width as <paramref name="bounds"/> is large.
		/// </remarks>
		private static void DrawSunkenTrianglePointingLeftOrRight( Graphics graphics, Rectangle bounds, Brush fillBrush,
			bool pointsLeft )
		{
			using( PropertyRollback rollback = new PropertyRollback( graphics, "SmoothingMode", SmoothingMode.HighQuality ))
			{
				GraphicsPath			path;


				// Prepare the path to use.
				path								= new GraphicsPath();
				// For a left-pointing triangle the points are the tip, top-right and bottom-right.
				// For a right-pointing one they are top-left, bottom-left and the tip. The edge
				// colors below depend on this order.
				if( pointsLeft )
					path.AddLines( new Point[] {
						new Point( bounds.Left, bounds.Top + bounds.Height / 2 ),
						new Point( bounds.Right, bounds.Top ),
						new Point( bounds.Right, bounds.Bottom ) } );
				else
					path.AddLines( new Point[] {
						new Point( bounds.Left, bounds.Top ),
						new Point( bounds.Left, bounds.Bottom ),
						new Point( bounds.Right, bounds.Top + bounds.Height / 2 ) } );
				path.CloseAllFigures();

				// Assign the respective colors to the various edges of the triangle to create the 3D effect.
				if( pointsLeft )
					graphics.DrawLine( SystemPens.ControlLightLight, path.PathPoints[2], path.PathPoints[0] );
				else
					graphics.DrawLine( SystemPens.ControlText, path.PathPoints[2], path.PathPoints[0] );
				graphics.DrawLine( SystemPens.ControlText, path.PathPoints[0], path.PathPoints[1] );
				graphics.DrawLine( SystemPens.ControlLightLight, path.PathPoints[1], path.PathPoints[2] );

				if( fillBrush != null)
				{
					bounds.Inflate( -1, -1 );
					graphics.FillPath( fillBrush, path );
				}
			}
		}

		private static void DrawTabBody( Graphics graphics, Rectangle bounds, Color backColor )
		{
			using( PropertyRollback rollback = new PropertyRollback( graphics, "SmoothingMode", SmoothingMode.HighQuality ))
			{
				GraphicsPath		path;


				// Paint the tab body's background.
				using( path = RoundRectangle( bounds, tabBodyCornerRadius ))
				using( Brush brush = new SolidBrush( backColor ))
					graphics.FillPath( brush, path );

				// Paint the tab body's outline.
				using( Pen pen = new Pen( Colors.GetOutlineColor() ))
				{
					Rectangle	tabBodyBounds;


					// Normalize the tab background to create space for the outline.
					tabBodyBounds							= bounds;
					// The outline is drawn on a rectangle one pixel smaller so its right and
					// bottom strokes stay inside the filled body.
					tabBodyBounds.Width						-= 1;
					tabBodyBounds.Height					-= 1;

					// Get the path and paint the tab body.
					using( path = RoundRectangle( tabBodyBounds, tabBodyCornerRadius ))
						graphics.DrawPath( pen, path );
				}

				// Paint the tab bodie's shadow.
				using( Pen pen = new Pen( Colors.GetShadowDarkColor() ))
				{
					Rectangle		tabBodyBounds;
					int				radius						= tabBodyCornerRadius;


					tabBodyBounds						= bounds;
					tabBodyBounds.Inflate( -1, -1 );

					// Each inner shadow ring is one pixel further in with a radius one smaller, so
					// the rings follow the outer corner.
					radius--;
					using( path = RoundRectangle( tabBodyBounds, radius ))
						graphics.DrawPath( pen, path );


					// Paint another shadow.
					using( Pen lightPen = new Pen( Colors.GetShadowLightColor()))
					{
						// The second ring is inset by another pixel but grown by one in width and
						// height, so it sits off-center towards the lower right.
						tabBodyBounds.Inflate( -1, -1 );
						tabBodyBounds.Width					+= 1;
						tabBodyBounds.Height				+= 1;
						radius--;
						using( path = RoundRectangle( tabBodyBounds, radius ))
							graphics.DrawPath( lightPen, path );
					}
				}
			}
		}

		/// <summary>
		/// Paints an Aqua-like tab control with the specified dimensions and configuration.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> in whose device space to paint.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the tab control.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the tabs.
		/// </param>
		/// <param name="font">
		/// The font to use when painting the tabs' captions.
		/// </param>
		/// <param name="backColors">
		/// An <see cref="System.Drawing.Color"/> array representing the colors to use when painting the tab page
		/// (goes behind the tabs).
		/// </param>
		/// <param name="enabledValues">
		/// An array representing whether each tab is enabled or not. Tabs that are not enabled are grayed out.
		/// </param>
		/// <param name="selectedIndex">
		/// The index of the tab to draw in a selected state.
		/// </param>
		/// <param name="pressedIndex">
		/// The index of the tab to draw in a pressed (captured) state.
		/// </param>
		/// <param name="drawFocusCue">
		/// Whether to draw a focus cue around the selected tab.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="graphics"/>, <paramref name="captions"/>, <paramref name="font"/>,
		/// <paramref name="backColors"/>, or <paramref name="enabledValues"/> is null.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Either <paramref name="selectedIndex"/> or <paramref name="pressedIndex"/> is smaller than -1 or
		/// greater than or equal to the number of captions in <paramref name="captions"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="backColors"/> doesn't have the same size as <paramref name="captions"/>; or
		/// <paramref name="enabledValues"/> doesn't have the same size as <paramref name="captions"/>.
		/// </exception>
		/// <remarks>
		/// Apart of filling the tab page before painting the tabs, this methods requires the caller
		/// to call <see cref="ZenvitiaControlPaint.DrawParentSizeGrip"/> to paint the size grip on top of this panel, which is
		/// commonly the last child of the form.
		/// </remarks>
		/// <seealso cref="DrawSafariTabStrip"/>
		public static void DrawTabControl( Graphics graphics, Rectangle bounds, string[] captions, Font font,
			Color[] backColors, bool[] enabledValues, int selectedIndex, int pressedIndex, bool drawFocusCue )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( captions, "captions" );
			Exceptions.ThrowIfNull( font, "font" );
			Exceptions.ThrowIfNull( backColors, "backColors" );
			Exceptions.ThrowIfNull( enabledValues, "enabledValues" );
			if( backColors.Length != captions.Length )
				throw new ArgumentException( "Argument backColors must have the same number of elements as argument captions.",
					"backColors" );
			if( enabledValues.Length != captions.Length )
				throw new ArgumentException( "Argument enabledValues must have the same number of elements as argument captions.",
					"enabledValues" );
			Exceptions.ThrowIfOutOfRangeIncludeMin( selectedIndex, "selectedIndex", -1, captions.Length );
			Exceptions.ThrowIfOutOfRangeIncludeMin( pressedIndex, "pressedIndex", -1, captions.Length );

			Rectangle[]				tabStripIndividualTabBounds;
			Rectangle				tabStripBounds = MeasureTabStrip( graphics, bounds, captions, font,
				out tabStripIndividualTabBounds );
			Rectangle				bodyBounds							= bounds;

			// Adjust the body's rectangle so that the tab strip can be drawn on top of it.
			if( captions.Length > 0 )
			{
				int		half;


				// The body starts half a strip-height down, so the tab strip is drawn over the
				// body's top edge. For example, a 22-pixel strip moves the body down by 11.
				half								= tabStripBounds.Height / 2;
				bodyBounds.Height					-= half;
				bodyBounds.Y						+= half;
			}

			// Paint the tab control's body.
			Color			C = selectedIndex >= 0 ? backColors[selectedIndex] : SystemColors.Window;
			DrawTabBody( graphics, bodyBounds, C );

			// Paint the tab strip, including each tab and its caption.
			DrawTabStrip( graphics, tabStripBounds, tabStripIndividualTabBounds, captions, font, enabledValues, selectedIndex,
				pressedIndex, drawFocusCue );
		}

		private static void DrawTabStrip( Graphics graphics, Rectangle tabStripBounds, Rectangle[] tabsBounds,
			string[] captions, Font font, bool[] enabledValues, int selectedIndex, int pressedIndex, bool drawFocusCue )
		{
			if( captions.Length == 0 )
				return;

			using( PropertyRollback rollback = new PropertyRollback( graphics, "SmoothingMode", SmoothingMode.HighQuality ))
			{
				GraphicsPath		path;
				Rectangle			shadowBounds;


				// Draw the tab strip's shadow.
				tabStripBounds.Width					-= 1;

				// The last tab loses one pixel to match the narrowed strip, so its right edge
				// stays on the outline. The array is written in place, so later drawing and the
				// focus cue see this width.
				tabsBounds[tabsBounds.Length - 1].Width	-= 1;


				// Draw first the lighter outline, then the darker, ending up with the smallest radius in the innermost.
				shadowBounds							= tabStripBounds;
				shadowBounds.Offset( 1, 1 );
				int				radius					= tabStripCornerRadius;
				radius++;

				using( path = RoundRectangle( shadowBounds, radius ))
				using( Pen pen = new Pen( Colors.GetShadowDarkColor() ))
					graphics.DrawPath( pen, path );

				shadowBounds.Offset( 1, 1 );
				radius++;

				using( path = RoundRectangle( shadowBounds, radius ))
				using( Pen pen = new Pen( Colors.GetShadowLightColor() ))
					graphics.DrawPath( pen, path );

				// Fill the tab strip... normally...
				path									= RoundRectangle( tabStripBounds, tabStripCornerRadius );

				shadowBounds							= tabStripBounds;
				// A gradient brush built on an empty rectangle throws, so each fill is skipped
				// when the strip has no width or height.
				if (shadowBounds.Width > 0 && shadowBounds.Height> 0)
					using( Brush brushB = new LinearGradientBrush( shadowBounds, AquaColors.GetSurfaceNormalGradientColor1(),
						AquaColors.GetSurfaceNormalGradientColor2(), LinearGradientMode.Vertical  ))
					graphics.FillPath( brushB, path );

				// ..., tracked, pressed...
				for( int index = 0; index < captions.Length; index++)
				{
					if( index == selectedIndex )
					{
						using( Region region = new Region( path ))
						{
							Rectangle tabBounds				= tabsBounds[index];
							// Every tab but the last grows by one pixel so the selected fill also
							// covers the separator line on its right.
							if( index < tabsBounds.Length - 1 )
								tabBounds.Width					+= 1;

							region.Intersect( tabBounds );
							if (shadowBounds.Width > 0 && shadowBounds.Height> 0)
								using( Brush brush = new LinearGradientBrush( shadowBounds, AquaColors.GetSurfaceHotGradientColor1(), AquaColors.GetSurfaceHotGradientColor2(), LinearGradientMode.Vertical ))
									graphics.FillRegion( brush, region );
							break;
						}
					}
				}

				// Check whether the currently pressed color has to be drawn on top of the one used when tracking and when
				// mouse buttons are down.
				if( selectedIndex != pressedIndex )
				{
					for( int index = 0; index < captions.Length; index++)
					{
						if( index == pressedIndex )
						{
							using( Region region = new Region( path ))
							{
								region.Intersect( tabsBounds[index] );
								if (shadowBounds.Width > 0 && shadowBounds.Height> 0)
									using( Brush brush = new LinearGradientBrush( shadowBounds, AquaColors.GetSurfacePressedGradientColor1(), AquaColors.GetSurfacePressedGradientColor2(), LinearGradientMode.Vertical ))
									graphics.FillRegion( brush, region );
								break;
							}
						}
					}
				}

				// Draw the tab strip's highlight.
				shadowBounds						= tabStripBounds;
				shadowBounds.X						+= 2;
				shadowBounds.Width					-= 2 * 2;
				// The highlight covers roughly the upper 47.5 % of the strip, 2 pixels in from
				// each side. For example, a height of 22 gives (int)(10.45 − 1) = 9.
				shadowBounds.Height					= (int) (shadowBounds.Height * 0.475f - 1);

				path								= RoundRectangle( shadowBounds, 1 );

				shadowBounds.Inflate( 1, 1 );
				if (shadowBounds.Width > 0 && shadowBounds.Height> 0)
					using( Brush brush = new LinearGradientBrush( shadowBounds, AquaColors.GetHighlightGradientColor1(), AquaColors.GetHighlightGradientColor2(), LinearGradientMode.Vertical ))
					graphics.FillPath( brush, path );

				// Draw the lines between the tabs, but only if there are more than 1 tabs.
				if( captions.Length > 1 )
				using( Pen pen = new Pen( AquaColors.GetSurfaceMarkingColor() ))
				for( int index = 0; index < captions.Length - 1; index++)
				{
					Rectangle currentTabBounds				= tabsBounds[index];
					graphics.DrawLine( pen, currentTabBounds.Right, currentTabBounds.Top, currentTabBounds.Right, currentTabBounds.Bottom );
				}

				// Draw the tab strip's outline.
				path								= RoundRectangle( tabStripBounds, tabStripCornerRadius );
				using( Pen pen = new Pen( Colors.GetOutlineColor() ))
					graphics.DrawPath( pen, path );

				// Draw each tab's caption.
				using( Brush normalBrush = new SolidBrush( AquaColors.GetTextColor() ) )
				using( Brush disabledBrush = new SolidBrush( AquaColors.GetTextDisabledColor() ) )
				for( int index = 0; index < captions.Length; index++)
					graphics.DrawString( captions[index], font, enabledValues[index] ? normalBrush : disabledBrush, tabsBounds[index], StringFormats.TabControl );
			}

			// Draw the focus cue on top of everything.
			if( drawFocusCue )
				for( int index = 0; index < captions.Length; index++)
					if( index == selectedIndex )
					{
						Rectangle	tabBounds;


						tabBounds							= CreateFocusRectangle( tabsBounds[index] );
						ControlPaint.DrawFocusRectangle( graphics, tabBounds );
						break;
					}
		}

		/// <summary>
		/// Measures the bounds of a <see cref="ZenvitiaRibbon"/>'s icon region, captions area, and overall visible area.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> in whose device space to paint.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the control to measure.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the ribbon tab, i.e. the desired captions
		/// themselves.
		/// </param>
		/// <param name="groupNames">
		/// A <see cref="System.String"/> array representing the individual captions' group display names.
		/// Multiple captions can be displayed within one group and can thus share the same display name.
		/// Group display names may not be null.
		/// </param>
		/// <param name="font">
		/// The font to use when painting the individual captions.
		/// </param>
		/// <param name="icons">
		/// An <see cref="System.Drawing.Icon"/> array representing the individual icons used when painting each
		/// caption. Captions that share the same group name are grouped within one caption but the icon must be
		/// specified for all elements. Null icons are valid and cause their specific captions to not receive
		/// any icon association.
		/// </param>
		/// <param name="iconSize">
		/// The size of each icon. The width must be greater than 0 for icons to have any influence.
		/// </param>
		/// <param name="uniqueGroupNames">
		/// When this method returns, holds a <see cref="System.String"/> array representing display names of groups,
		/// regardless of redundancy of group names in <paramref name="groupNames"/>.
		/// </param>
		/// <param name="uniqueGroupsBounds">
		/// When this method returns, holds a <see cref="System.Drawing.Rectangle"/> array representing the usable
		/// boundaries of each of the unique groups considering a potentially greater greater status than all other
		/// groups.
		/// </param>
		/// <param name="individualIconsBounds">
		/// When this method returns, holds a <see cref="System.Drawing.Rectangle"/> array representing the individual
		/// icons' bounds within the control's visible area. The respective element is empty whenever an ineale icon
		/// was specified in <paramref name="icons"/> for a caption in <paramref name="captions"/>.
		/// </param>
		/// <param name="individualCaptionsBounds">
		/// When this method returns, holds a <see cref="System.Drawing.Rectangle"/> array representing the individual
		/// captions' bounds within the control's visible area.
		/// </param>
		/// <param name="hasIcons">
		/// When this method returns, holds a <see cref="System.Boolean"/> value indicating whether any icon was
		/// specified in the <paramref name="icons"/> array.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="groupNames"/> or <paramref name="icons"/> is null.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="groupNames"/> or <paramref name="icons"/> doesn't have the same size as
		/// <paramref name="captions"/>.
		/// </exception>
		private static void MeasureRibbonItems( Graphics graphics, Rectangle bounds, string[] captions, string[] groupNames, Font font, Icon[] icons, Size iconSize, out string[] uniqueGroupNames, out Rectangle[] uniqueGroupsBounds, out Rectangle[] individualIconsBounds, out Rectangle[] individualCaptionsBounds, out bool hasIcons )
		{
			Exceptions.ThrowIfNull( groupNames, "groupNames" );
			if( groupNames.Length != captions.Length )
				throw new ArgumentException( "Argument groupNames must have the same number of elements as argument captions.",
					"groupNames" );
			Exceptions.ThrowIfNull( icons, "icons" );
			if( icons.Length != captions.Length )
				throw new ArgumentException( "Argument icons must have the same number of elements as argument captions.",
					"icons" );

			int			groupStringOccurrenceCount					= 0;

			uniqueGroupNames				= UniqueStrings( groupNames, out groupStringOccurrenceCount );
			// The font height is truncated to an int before it is tripled. For example, 13.8
			// becomes 13, and 13 × 3 + 24 = 63. Every group gets this same height whatever its
			// content.
			int			minGroupHeight								= (int) font.GetHeight( graphics ) * 3 + 24;
			hasIcons											= false;

			// Check whether we have any icons to display, and if so, adjust the height of all groups.
			if( iconSize != Size.Empty )
				foreach( Icon currentIcon in icons )
				{
					if( currentIcon != null && currentIcon != null)
					{
						minGroupHeight						+= iconSize.Height + 4;
						hasIcons							= true;
						break;
					}
				}

			int			minGroupWidth;
			if( hasIcons )
				minGroupWidth						= Math.Max( minGroupHeight, iconSize.Width );
			else
				minGroupWidth						= minGroupHeight;

			Font			boldFont					= new Font( font, FontStyle.Bold );
			uniqueGroupsBounds					= new Rectangle[uniqueGroupNames.Length];
			individualIconsBounds				= new Rectangle[icons.Length];
			individualCaptionsBounds			= new Rectangle[captions.Length];

			// Construct the groups' bounds and complete individually calculated bounds for the icons' and captions'
			// bounds.
			for( int uniqueGroupNameIndex = 0; uniqueGroupNameIndex < uniqueGroupNames.Length; uniqueGroupNameIndex++ )
			{
				int							individualGroupCaptionPadding;
				Rectangle					adjustedUniqueGroupsBounds;

				// Calculate the group's usable bounds.
				uniqueGroupsBounds[uniqueGroupNameIndex]						= new Rectangle( bounds.X, bounds.Y + minGroupHeight * uniqueGroupNameIndex, bounds.Width, minGroupHeight );
				adjustedUniqueGroupsBounds										= uniqueGroupsBounds[uniqueGroupNameIndex];

				// Exclude the group's padding and the height of the group's caption from the usable area.
				adjustedUniqueGroupsBounds.Inflate( -ribbonMargin, -ribbonMargin );
				// The bold group caption takes up its line height plus 8 pixels at the top of the
				// padded area. The icon row (icon height plus 4) takes up the space under it, so
				// captions start below both.
				individualGroupCaptionPadding									= (int) (boldFont.GetHeight( graphics ) + 8);
				if( hasIcons )
					individualGroupCaptionPadding									+= iconSize.Height + 4;
				adjustedUniqueGroupsBounds.Y									+= individualGroupCaptionPadding;
				adjustedUniqueGroupsBounds.Height								-= individualGroupCaptionPadding;

				// Give each caption the minimum group width.
				adjustedUniqueGroupsBounds.Width									= minGroupWidth;

				// Find the captions associated with the current group name.
				for( int captionIndex = 0; captionIndex < captions.Length; captionIndex++ )
				{
					// The string comparison is by value, so captions with equal group names,
					// including null ones, fall into the same group.
					if( !(groupNames[captionIndex] != uniqueGroupNames[uniqueGroupNameIndex]) )
					{
						// Calculate the icon's individual bounds.
						if( hasIcons )
						{
							Point				iconLocation;

							iconLocation							= adjustedUniqueGroupsBounds.Location;
							// The icon is centered horizontally in its column and placed in the
							// icon row directly above the caption's top edge.
							iconLocation.Offset( (adjustedUniqueGroupsBounds.Width - iconSize.Width) / 2, -(iconSize.Height + 4) );
							individualIconsBounds[captionIndex]		= new Rectangle( iconLocation, iconSize );
						}

						// Calculate the caption's individual bounds and center it.
						SizeF				captionSize;
						int					individualLeft;


						// Measuring is limited to the column's size, and the result is rounded up.
						// The caption is then centered in the column, so a caption wider than the
						// column starts left of it.
						captionSize							= graphics.MeasureString( captions[captionIndex], font, adjustedUniqueGroupsBounds.Size, StringFormats.RibbonItem );
						captionSize							= new SizeF( (float) Math.Ceiling( captionSize.Width ), (float)	Math.Ceiling( captionSize.Height ) );
						individualLeft						= adjustedUniqueGroupsBounds.X + (adjustedUniqueGroupsBounds.Width - captionSize.ToSize().Width) / 2;
						individualCaptionsBounds[captionIndex]	= new Rectangle( individualLeft, adjustedUniqueGroupsBounds.Y, captionSize.ToSize().Width, captionSize.ToSize().Height );

						// Adjust the group's individual bounds making sure the next caption is aligned at the same hight as all others.
						adjustedUniqueGroupsBounds.X							+= adjustedUniqueGroupsBounds.Width;
					}
				}
			}
		}

		/// <summary>
		/// Measures the bounds of a <see cref="ZenvitiaTabControl"/>'s Safari-style tab strip and the individual tabs.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to perform the measurements with.
		/// </param>
		/// <param name="controlBounds">
		/// The bounds of the tab control.
		/// </param>
		/// <param name="tabStripMinHeight">
		/// The minimum height of the tab strip. Set to -1 to disable.
		/// </param>
		/// <param name="leftMargin">
		/// The tab strip's left margin.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the tabs.
		/// </param>
		/// <param name="font">
		/// The <see cref="Font"/> to perform the measurements with.
		/// </param>
		/// <param name="individualTabsBounds">
		/// When this method returns, holds a <see cref="System.Drawing.Rectangle"/> array representing the individual
		/// tabs' bounds within the control's visible area.
		/// </param>
		/// <param name="closeButtonsBounds">
		/// When this method returns, holds a <see cref="System.Drawing.Rectangle"/> array representing the individual
		/// tabs' close buttons' bounds within the control's visible area.
		/// </param>
		/// <returns>
		/// A <see cref="System.Drawing.Rectangle"/> representing the tab strip's bounds, i.e the union of all
		/// <paramref name="individualTabsBounds"/> (although not entirely exact).
		/// </returns>
		/// <remarks>
		/// The tab strip uses the the minimum height specified in <paramref name="tabStripMinHeight"/> whenever
		/// it exceeds the height measured from the font.
		/// </remarks>
		private static Rectangle MeasureSafariTabStrip( Graphics graphics, Rectangle controlBounds,
			int tabStripMinHeight, int leftMargin, string[] captions, Font font, out Rectangle[] individualTabsBounds,
			out Rectangle[] closeButtonsBounds )
		{
			individualTabsBounds				= new Rectangle[captions.Length];
			closeButtonsBounds					= new Rectangle[captions.Length];


			int				tabStripWidth						= 0;
			int				tabStripHeight						= 0;
			int				widestTabWidth						= 0;
			int				closeButtonSize						= (int) Math.Ceiling( font.GetHeight( graphics ) );
			if( captions.Length > 0 )
			{
				tabStripHeight						= MeasureSafariTabStripHeightCore( graphics, font );

				// Enforce the minimum height if there is one specified.
				if( tabStripMinHeight != -1 )
					tabStripHeight						= Math.Max( tabStripMinHeight, tabStripHeight );

				// Process every caption.
				for( int index = 0; index < captions.Length; index++)
				{
					// Extend the tab's bounds to include the caption's display size.
					Size		captionSize;


					captionSize							= graphics.MeasureString( captions[index], font ).ToSize();
					// The measured width is the caption plus three paddings (12 pixels) plus one
					// close button, which is as wide as the font is tall. For example, a 60-pixel
					// caption with a 13-pixel close button gives 60 + 12 + 13 = 85. Only the
					// widest of these widths is kept: X and Width are overwritten in the layout
					// loop below.
					individualTabsBounds[index]			= new Rectangle( controlBounds.Left + tabStripWidth,
						controlBounds.Top, captionSize.Width + safariTabCaptionPaddingX * 3 + closeButtonSize,
						tabStripHeight );
					if( individualTabsBounds[index].Width > widestTabWidth )
						widestTabWidth						= individualTabsBounds[index].Width;
				}

				// Stretch each tab.
				tabStripWidth						= leftMargin + widestTabWidth * individualTabsBounds.Length +
					SafariTabStripSideMargin;

				// Shrink or stretch the individual tabs to fill the whole drawing area horizontally, but only
				// in case enough space is available.
				int				individualTabWidth;
				// The tabs are first given the width of the widest tab. When the control is too
				// narrow for that, the space left after both margins is shared out evenly and
				// rounded. For example, width 300, left margin 10, side margin 16 and 3 tabs give
				// 274 / 3 = 91.33, so each tab is 91 pixels wide. A very narrow control can make
				// this width zero or negative.
				if( controlBounds.Width < tabStripWidth )
				{
					tabStripWidth							= controlBounds.Width - leftMargin - SafariTabStripSideMargin;
					individualTabWidth						= (int) Math.Round( tabStripWidth / (float) individualTabsBounds.Length );
				}
				else
					individualTabWidth						= widestTabWidth;

				// Set up the individual tabs' horizontal location and display width. Also make each close button quadrat
				// and bind it to the upper left corner of its respective tab.
				int				left								= leftMargin;
				for( int index = 0; index < individualTabsBounds.Length; index++)
				{
					// Every tab gets the same width, and the tabs are laid side by side with no
					// gaps, starting at the left margin.
					individualTabsBounds[index].X					= left;
					left											+= individualTabWidth;
					individualTabsBounds[index].Width				= individualTabWidth;
					// Each close button is a square whose side is the rounded-up font height. It
					// sits one padding in from the tab's left edge and one padding down from the
					// top.
					closeButtonsBounds[index]						= new Rectangle( individualTabsBounds[index].Left + safariTabCaptionPaddingX, individualTabsBounds[index].Top + safariTabCaptionPaddingY, closeButtonSize, closeButtonSize );

					// Align the close button at the vertical middle of the tab header.
					closeButtonsBounds[index].Y						+= (individualTabsBounds[index].Height - safariTabCaptionPaddingY * 2 - closeButtonSize) / 2;
				}
			}

			return new Rectangle( controlBounds.X, controlBounds.Y, controlBounds.Width, tabStripHeight );
		}

		/// <summary>
		/// Measures the current height of a <see cref="ZenvitiaTabControl"/>'s Safari-style tab strip.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to perform the measurements with.
		/// </param>
		/// <param name="font">
		/// The <see cref="Font"/> to perform the measurements with.
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/> representing the measured tab strip height.
		/// </returns>
		/// <remarks>
		/// If this method is called with <paramref name="graphics"/> objects that have different resolutions, the
		/// results will differ for each call because of rounding errors and because the results factor in the
		/// resolution.
		/// </remarks>
		public static int MeasureSafariTabStripHeight( Graphics graphics, Font font )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( font, "font" );

			return MeasureSafariTabStripHeightCore( graphics, font );
		}

		private static int MeasureSafariTabStripHeightCore( Graphics graphics, Font font )
		{
			// The Safari strip is always 3 pixels taller than the Aqua strip for the same font.
			// DrawSafariTabStrip takes the selected-tab clip (3 pixels) out of that height.
			return MeasureTabStripHeightCore( graphics, font ) + 3;
		}

		/// <summary>
		/// Measures the bounds of a <see cref="ZenvitiaTabControl"/>'s tab strip and the individual tabs.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to perform the measurements with.
		/// </param>
		/// <param name="controlBounds">
		/// The bounds of the tab control.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the tabs.
		/// </param>
		/// <param name="font">
		/// The <see cref="Font"/> to perform the measurements with.
		/// </param>
		/// <param name="individualTabsBounds">
		/// When this method returns, holds a <see cref="System.Drawing.Rectangle"/> array representing the individual
		/// tabs' bounds within the control's visible area.
		/// </param>
		/// <returns>
		/// A <see cref="System.Drawing.Rectangle"/> representing the tab strip's bounds, i.e the union of all
		/// <paramref name="individualTabsBounds"/> (although not entirely exact).
		/// </returns>
		private static Rectangle MeasureTabStrip( Graphics graphics, Rectangle controlBounds, string[] captions, Font font, out Rectangle[] individualTabsBounds )
		{
			individualTabsBounds				= new Rectangle[captions.Length];
			int			tabStripWidth							= 0;
			int			tabStripHeight							= 0;
			if( captions.Length > 0 )
			{
				tabStripHeight						= MeasureTabStripHeightCore( graphics, font );

				for( int index = 0; index < captions.Length; index++)
				{
					Size		captionSize;


					captionSize							= graphics.MeasureString( captions[index], font ).ToSize();
					individualTabsBounds[index]			= new Rectangle( tabStripWidth,
						controlBounds.Top, captionSize.Width + tabCaptionPaddingX * 2,
						tabStripHeight );
					tabStripWidth						+= individualTabsBounds[index].Width;
				}


				// Adjust the total tab strip width and stretch or shrink each individual caption accordingly.
				int			difference							= tabStripWidth - controlBounds.Width;
				if( difference > 0)
				{
					// The overflow is split evenly among the tabs. Each tab is narrowed by that
					// share and moved left by share × index, so the tabs stay adjacent. For
					// example, 420 pixels of tabs in a 400-pixel control with 4 tabs gives a share
					// of 5: tab 2 moves left by 10 and every tab loses 5. Because of rounding the
					// sum can still differ from the control width, which the clamp below absorbs.
					difference							= (int) Math.Round( difference / (float) captions.Length );
					tabStripWidth						= 0;
					for( int index = 0; index < individualTabsBounds.Length; index++)
					{
						individualTabsBounds[index].X		-= difference * index;
						individualTabsBounds[index].Width	-= difference;
						tabStripWidth						+= individualTabsBounds[index].Width;
					}
				}
			}

			// Locate each caption at the desired horizontal middle of the whole tab control.
			int			tabStripX							= controlBounds.X;
			// The strip is never reported wider than the control, even when rounding left the tabs
			// slightly wider.
			if( controlBounds.Width < tabStripWidth)
				tabStripWidth						= controlBounds.Width;
			// This centers the strip horizontally. For example, a 400-pixel control with a
			// 300-pixel strip moves it 200 − 150 = 50 pixels right. The tab X values built above
			// are relative to the strip's left edge, so this offset is added to each of them
			// below.
			tabStripX							+= controlBounds.Width / 2 - tabStripWidth / 2;

			// Set up each individual tab's bounds, inluding calculated horizontal position.
			for( int index = 0; index < individualTabsBounds.Length; index++)
				individualTabsBounds[index].X		+= tabStripX;

			// With no captions the width and height stay 0, so the strip is an empty rectangle
			// centered in the control.
			return new Rectangle( tabStripX, controlBounds.Y, tabStripWidth, tabStripHeight );
		}

		/// <summary>
		/// Measures the current height of a <see cref="ZenvitiaTabControl"/>'s tab strip.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to perform the measurements with.
		/// </param>
		/// <param name="font">
		/// The <see cref="Font"/> to perform the measurements with.
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/> representing the measured tab strip height.
		/// </returns>
		/// <remarks>
		/// If this method is called with <paramref name="graphics"/> objects that have different resolutions, the
		/// results will differ for each call because of rounding errors and because the results factor in the
		/// resolution.
		/// </remarks>
		public static int MeasureTabStripHeight( Graphics graphics, Font font )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( font, "font" );
			return MeasureTabStripHeightCore( graphics, font );
		}

		private static int MeasureTabStripHeightCore( Graphics graphics, Font font )
		{
			// Calculate the text height and add padding. Ceil the height since text may not be displayable with
			// odd remainders (we do not store single actual floating point coordinates and dimensions).
			return (int) Math.Ceiling( font.GetHeight( graphics ) ) + tabCaptionPaddingY * 2;
		}

		/// <summary>
		/// Paints the <paramref name="control"/>'s background onto the specified <paramref name="graphics"/> object
		/// using the specified style. If no style is specified the background is painted in "bright with border"
		/// mode.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> object that represents the device space to whichs associated object to paint on.
		/// </param>
		/// <param name="control">
		/// The <see cref="Control"/> whose background to paint.
		/// </param>
		/// <param name="style">
		/// The <see cref="ZenvitiaControlBackgroundStyle"/> to use when painting.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="graphics"/> or <paramref name="control"/> is null.
		/// </exception>
		/// <remarks>
		/// Due to the ability of some <see cref="ZenvitiaControlBackgroundStyle"/>s to act differently, you should better
		/// always use  this method to paint a form's background instead of directly painting onto it.
		/// </remarks>
		public static void PaintControlBackground( Graphics graphics, Control control, ZenvitiaControlBackgroundStyle style )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( control, "control" );

			switch( style )
			{
				case ZenvitiaControlBackgroundStyle.Metallic:
					PaintMetallicControlBackground( graphics, control );
					break;
				case ZenvitiaControlBackgroundStyle.BrightWithBorder:
					// If we have a metallic parent and draw control transparently, make sure we draw the parent's
					// brushed metal as well
					IZenvitiaControlBackground		metallicBackgroundElement;

					metallicBackgroundElement							= control.Parent as IZenvitiaControlBackground;
					// A BrightWithBorder control under a metallic parent first paints the metal,
					// so the rounded corners of its body show metal instead of a blank background.
					if( metallicBackgroundElement != null && metallicBackgroundElement.BackgroundStyle ==
						ZenvitiaControlBackgroundStyle.Metallic )
						PaintMetallicControlBackground( graphics, control );

					DrawTabBody( graphics, control.ClientRectangle, ZenvitiaTabPage.DefaultBackColor );

					break;
			}

			// Check if our parent is allowed to paint a size grip.
			DrawParentSizeGrip( graphics, control );
		}

		/// <summary>
		/// Paints the client area of the specified control's form onto the specified <see cref="Graphics"/> object
		/// using a metallic style.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> object that used paint with.
		/// </param>
		/// <param name="control">
		/// The <see cref="Control"/> whose enclosing form's client area to paint.
		/// </param>
		private static void PaintMetallicControlBackground( Graphics graphics, Control control )
		{
			// Get the control's enclosing form. Paint the whole brushed background of it in case it has a metallic
			// background as well.
			Control					form								= control.FindForm();
			// Without an enclosing form, the control's own client area is filled.
			if( form == null)
				form								= control;
			Rectangle				formClientRectangle					= form.ClientRectangle;
			// The form's client rectangle is expressed in the control's coordinates, so the fill
			// spans the whole form and the graphics' clip keeps it to the control.
			formClientRectangle.Location						= PointToClient( form, control, formClientRectangle.Location );
			graphics.FillRectangle( metallicBrush, formClientRectangle );

			// Add a glow around the brushed metal background.

			// Prepare the rectangle.
			formClientRectangle.Inflate( 2, 2 );

			// Paint.
			using( LinearGradientBrush glowBrush = new LinearGradientBrush( formClientRectangle, Color.Transparent, Color.FromArgb( 96, Color.White), LinearGradientMode.Horizontal ) )
			{
				// The glow peaks horizontally at the middle of the area and fades to transparent
				// at the left and right edges.
				glowBrush.SetSigmaBellShape( 0.5f, 1 );
				graphics.FillRectangle( glowBrush, formClientRectangle );
			}
		}

		/// <summary>
		/// Translates a specified <see cref="Point"/> from the client area of its source control to the client
		/// area of its target control.
		/// </summary>
		/// <param name="sourceClient">
		/// The <see cref="Control"/> object in whose client area the specified <paramref name="point"/> is
		/// located.
		/// </param>
		/// <param name="targetClient">
		/// The <see cref="Control"/> object in whose client area the returned <see cref="Point"/> is
		/// supposed to be located.
		/// </param>
		/// <param name="point">
		/// The <see cref="Point"/> to convert.
		/// </param>
		/// <returns>
		/// The <see cref="Point"/> translated from the source control's client area to the target control's
		/// client area.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="sourceClient"/> or <paramref name="targetClient"/> is null.
		/// </exception>
		/// <remarks>
		/// If the source and target client controls are the same, the specified <paramref name="point"/> is
		/// returned unchanged.
		/// </remarks>
		public static Point PointToClient( Control sourceClient, Control targetClient, Point point )
		{
			Exceptions.ThrowIfNull( sourceClient, "sourceClient" );
			Exceptions.ThrowIfNull( targetClient, "targetClient" );

			// Check if no translation is necessary.
			if( sourceClient == targetClient )
				return point;

			// Otherwise prepare the returned point.
			Point					screenPoint;


			screenPoint							= sourceClient.PointToScreen( point );

			return targetClient.PointToClient( screenPoint );
		}

		/// <summary>
		/// Measures the bounds of a <see cref="ZenvitiaRibbon"/>'s icons and causes these bounds to be sensitive to
		/// hits.
		/// </summary>
		/// <param name="point">
		/// The <see cref="Point"/> to perform the hit-test with.
		/// </param>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> in whose device space to paint.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the ribbon to measure.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the ribbon tab, i.e. the desired captions
		/// themselves.
		/// </param>
		/// <param name="groupNames">
		/// A <see cref="System.String"/> array representing the individual captions' group display names.
		/// The elements may not be null. Multiple captions can be displayed within one group and can thus share
		/// the same display name.
		/// </param>
		/// <param name="font">
		/// The font to use when painting the individual captions.
		/// </param>
		/// <param name="icons">
		/// An <see cref="System.Drawing.Icon"/> array representing the individual icons used when painting each
		/// caption. Captions that share the same group name are grouped within one caption but the icon must be
		/// specified for all elements. Null icons are valid and cause their specific captions to not receive
		/// any icon association.
		/// </param>
		/// <param name="iconSize">
		/// The size of each icon. The width must be greater than 0 for icons to have any influence.
		/// </param>
		/// <returns>
		/// An <see cref="System.Int32"/> value representing the index of the icon or text under the specified
		/// <see cref="Point"/>, or -1 if the <see cref="Point"/> is outside the icons' bounds. Since multiple
		/// icons and captions can be grouped under one group name only one of these grouped indeices is returned.
		/// </returns>
		/// <seealso cref="MeasureRibbonItems"/>
		public static int RibbonHitTest( Point point, Graphics graphics, Rectangle bounds, string[] captions, string[] groupNames, Font font, Icon[] icons, Size iconSize )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( captions, "captions" );
			Exceptions.ThrowIfNull( groupNames, "groupNames" );
			if( groupNames.Length != captions.Length )
				throw new ArgumentException( "Argument groupNames must have the same number of elements as argument captions.",
					"groupNames" );
			Exceptions.ThrowIfNull( font, "font" );
			Exceptions.ThrowIfNull( icons, "icons" );
			if( icons.Length != captions.Length )
				throw new ArgumentException( "Argument icons must have the same number of elements as argument captions.",
					"icons" );

			string[]				uniqueGroupNames;
			Rectangle[]				uniqueGroupsBounds;
			Rectangle[]				individualIconsBounds;
			Rectangle[]				individualCaptionsBounds;
			bool					hasIcons;


			MeasureRibbonItems( graphics, bounds, captions, groupNames, font, icons, iconSize, out uniqueGroupNames, out uniqueGroupsBounds, out individualIconsBounds,
				out individualCaptionsBounds, out hasIcons );

			// The first item whose icon or caption box contains the point wins. When there are no
			// icons, the icon rectangles stay empty and never match.
			for( int i = 0; i < captions.Length; i++)
				// Check whether point is within the icon's bounds...
				if( individualIconsBounds[i].Contains( point ) ||
					// ...or the caption's bounds.
					individualCaptionsBounds[i].Contains( point ) )
					return i;

			// We are out of series...
			return -1;
		}

		private static GraphicsPath RoundRectangle( Rectangle bounds, int radius )
		{
			GraphicsPath			path;


			path								= new GraphicsPath();
			path.StartFigure();

			// A zero radius gives a plain rectangle. Otherwise each corner is an arc with a
			// diameter of twice the radius, so a radius over half the width or height makes the
			// corners overlap.
			if( radius == 0 )
				path.AddRectangle( bounds );
			else
			{
				path.AddLine( bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top );
				path.AddArc( bounds.Right - radius * 2, bounds.Top, radius * 2, radius * 2, -90, 90 );

				path.AddLine( bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius );
				path.AddArc( bounds.Right - radius * 2, bounds.Bottom - radius * 2, radius * 2, radius * 2, 0, 90 );

				path.AddLine( bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom );
				path.AddArc( bounds.Left, bounds.Bottom - radius * 2, radius * 2, radius * 2, 90, 90 );

				path.AddLine( bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius );
				path.AddArc( bounds.Left, bounds.Top, radius * 2, radius * 2, 180, 90 );
			}

			path.CloseAllFigures();

			return path;
		}

		/// <summary>
		/// Measures the bounds of a <see cref="ZenvitiaTabControl"/>'s tabs and causes these bounds to be sensitive to
		/// hits. Hit-testing for toggled close-buttons is also supported.
		/// </summary>
		/// <param name="point">
		/// The <see cref="Point"/> to perform the hit-test with.
		/// </param>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to perform the hit-test with.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the tab control.
		/// </param>
		/// <param name="tabStripMinHeight">
		/// The minimum height of the individual tab strip elements.
		/// </param>
		/// <param name="leftMargin">
		/// The tabstrip's left margin.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the tabs.
		/// </param>
		/// <param name="font">
		/// The <see cref="Font"/> to perform the hit-test with.
		/// </param>
		/// <param name="closeButton">
		/// Specifies whether the returned index represents a tab or its close button.
		/// </param>
		/// <returns>
		/// An <see cref="System.Int32"/> value representing the index of the icon or text under the specified
		/// <see cref="Point"/>, or -1 if the <see cref="Point"/> is outside the icons' bounds.
		/// </returns>
		/// <seealso cref="MeasureTabStrip"/>
		/// <remarks>
		/// Specifying a minimum tab strip height only enforces a minimum height on the individual tabs and not
		/// their captions.
		/// </remarks>
		public static int SafariTabHitTest( Point point, Graphics graphics, Rectangle bounds, int tabStripMinHeight,
			int leftMargin, string[] captions, Font font, out bool closeButton )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( captions, "captions" );
			Exceptions.ThrowIfNull( font, "font" );
			closeButton							= false;

			Rectangle[]			individualTabsBounds;
			Rectangle[]			closeButtonsBounds;
			// With no captions the strip is not measured at all and the result is always −1 and
			// false.
			if( captions.Length == 0)
				return -1;

			MeasureSafariTabStrip( graphics, bounds, tabStripMinHeight, leftMargin, captions, font,
				out individualTabsBounds, out closeButtonsBounds );

			for( int index = 0; index < individualTabsBounds.Length; index++)
				if( individualTabsBounds[index].Contains( point ) )
				{
					// The close button is reported only when the point is also inside that tab's
					// bounds.
					closeButton						= closeButtonsBounds[index].Contains( point );
					return index;
				}

			return -1;
		}

		/// <summary>
		/// Checks whether a certain error of a size is within a specified range.
		/// </summary>
		/// <param name="size1">
		/// One of the sizes to compare.
		/// </param>
		/// <param name="size2">
		/// One of the sizes to compare.
		/// </param>
		/// <param name="factor">
		/// A <see cref="System.Single"/> unsigned positive value representing the factor the difference between the
		/// specified <paramref name="size1"/> and <paramref name="size2"/> is limited by.
		/// </param>
		/// <returns>
		/// True in case the difference between the two specified <paramref name="size1"/> and <paramref name="size2"/>
		/// exceeds the specified factor or false otherwise.
		/// </returns>
		/// <remarks>
		/// To assure a uniform distribution of the error, it is being checked whether both the difference in width and
		/// height are within the specified factor.
		/// </remarks>
		private static bool SizesDifferByMoreThanFactor( SizeF size1, SizeF size2, float factor )
		{
			// Both differences are measured against size1, so swapping the arguments can change
			// the result. For example, widths 100 and 110 with a factor of 0.05 differ by 10,
			// which is more than 5, so the result is true.
			return Math.Abs(size1.Width - size2.Width) > size1.Width * factor ||
				Math.Abs(size1.Height - size2.Height) > size1.Height * factor;
		}

		/// <summary>
		/// Measures the bounds of a <see cref="ZenvitiaTabControl"/>'s tabs and causes these bounds to be sensitive to
		/// hits.
		/// </summary>
		/// <param name="point">
		/// The <see cref="Point"/> to perform the hit-test with.
		/// </param>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> instance to perform the hit-test with.
		/// </param>
		/// <param name="bounds">
		/// The bounds of the tab control.
		/// </param>
		/// <param name="captions">
		/// A <see cref="System.String"/> array representing the captions of the tabs.
		/// </param>
		/// <param name="font">
		/// The <see cref="Font"/> to perform the hit-test with.
		/// </param>
		/// <returns>
		/// An <see cref="System.Int32"/> value representing the index of the icon or text under the specified
		/// <see cref="Point"/>, or -1 if the <see cref="Point"/> is outside the icons' bounds.
		/// </returns>
		/// <seealso cref="MeasureTabStrip"/>
		public static int TabHitTest( Point point, Graphics graphics, Rectangle bounds, string[] captions, Font font )
		{
			Exceptions.ThrowIfNull( graphics, "graphics" );
			Exceptions.ThrowIfNull( captions, "captions" );
			Exceptions.ThrowIfNull( font, "font" );

			if( captions.Length == 0)
				return -1;

			Rectangle[]			individualTabsBounds;
			MeasureTabStrip( graphics, bounds, captions, font, out individualTabsBounds );

			for( int index = 0; index < individualTabsBounds.Length; index++)
				if( individualTabsBounds[index].Contains( point ) )
					return index;

			return -1;
		}

		/// <summary>
		/// Gets a <see cref="String"/> array representing all string occurrences grouped or ungrouped (that is,
		/// considered a group of one string only).
		/// </summary>
		/// <param name="strings">
		/// A <see cref="String"/> array representing all strings to group.
		/// </param>
		/// <param name="greatestOccurrenceCount">
		/// An <see cref="Int32"/> holding the greates occurrence count of a single string.
		/// </param>
		/// <returns>
		/// A <see cref="String"/> array representing all grouped strings.
		/// </returns>
		private static string[] UniqueStrings( string[] strings, out int greatestOccurrenceCount)
		{
			List<int>			indices								= new List<int>(strings.Length);
			List<string>		uniqueStrings						= new List<string>(indices.Capacity);
			greatestOccurrenceCount						= 0;


			// Add every string to the automatically sized unique string array but also count their occurrences.
			foreach( string currentString in strings )
				// Check if this is a string we already gathered or add it and count its occurrences.
				if( uniqueStrings.Contains( currentString ) )
				{
					int					index;

					index								= uniqueStrings.IndexOf( currentString );
					indices[index]						++;
					greatestOccurrenceCount				= Math.Max( indices[index], greatestOccurrenceCount);
				}
				else
				{
					uniqueStrings.Add( currentString );
					indices.Add( 1 );
					greatestOccurrenceCount				= Math.Max( 1, greatestOccurrenceCount);
				}

			return uniqueStrings.ToArray();
		}

		#endregion


		#region Subtypes

		private class Colors
		{
			#region Construction

			/// <summary>
			/// The constructor is protected so the color subclasses can derive from this class. All
			/// members are static.
			/// </summary>
			protected Colors()
			{
			}

			#endregion


			#region Methods

			public static Color GetOutlineColor()
			{
			    return SystemColors.ControlDarkDark;
			}

			public static Color GetShadowDarkColor()
			{
			    return Color.FromArgb( 128, SystemColors.ControlDarkDark );
			}

			public static Color GetShadowLightColor()
			{
			    // Color.FromArgb with an alpha replaces the alpha rather than scaling it. This
			    // color therefore has alpha 48, not 48/255 of the dark shadow's 128.
			    return Color.FromArgb( 48, GetShadowDarkColor() );
			}

			public static Color GetShadowLightLightColor()
			{
				return Color.FromArgb( 24, GetShadowDarkColor() );
			}

			public static Color Invert( Color color )
			{
			    // Only the color channels are inverted. Alpha is kept.
			    return Color.FromArgb( color.A, 255 - color.R, 255 - color.G, 255 - color.B );
			}

			#endregion
		}

		private class AquaColors: Colors
		{
			#region Construction

			private AquaColors()
			{
			}

			#endregion


			#region Methods

			public static Color GetGlowColor( Color baseColor )
			{
				int					alpha;
				int					r;
				int					g;
				int					b;


				alpha								= baseColor.A;
				r									= baseColor.R;
				g									= baseColor.G;
				b									= baseColor.B;

				// Check if blue is the base color and adjust the other two color channels accordingly.
				if( b > r + 8 && b >g + 8 )
					g									= b;

				// Each channel is tripled, raised to at least 192 and capped at 255. For example,
				// (0, 84, 227) with blue dominant becomes (192, 255, 255).
				r									= Math.Min( Math.Max( r * 3, 192 ), 255 );
				g									= Math.Min( Math.Max( g * 3, 192 ), 255 );
				b									= Math.Min( Math.Max( b * 3, 192 ), 255 );

				return Color.FromArgb( alpha, r, g, b );
			}

			public static Color GetHighlightGradientColor1()
			{
			    return SystemColors.ControlLightLight;
			}

			public static Color GetHighlightGradientColor2()
			{
			    return Color.FromArgb( 32, GetHighlightGradientColor1() );
			}

			public static Color GetSurfaceHotGradientColor1()
			{
			    return SystemColors.ActiveCaption;
			}

			public static Color GetSurfaceHotGradientColor2()
			{
			    return GetGlowColor( GetSurfaceHotGradientColor1() );
			}

			public static Color GetSurfaceMarkingColor()
			{
				return Color.FromArgb( 64, SystemColors.ControlDarkDark );
			}

			public static Color GetSurfaceNormalGradientColor1()
			{
			    return ControlPaint.LightLight(SystemColors.ControlDark);
			}

			public static Color GetSurfaceNormalGradientColor2()
			{
			    return GetGlowColor( GetSurfaceNormalGradientColor1() );
			}

			public static Color GetSurfacePressedGradientColor1()
			{
			    return ControlPaint.Light(SystemColors.ControlDark);
			}

			public static Color GetSurfacePressedGradientColor2()
			{
			    return GetGlowColor( GetSurfacePressedGradientColor1() );
			}

			public static Color GetTextColor()
			{
				// The text is supposed to be displayed in ControlText.
				Color			color								= SystemColors.ControlText;

			    // ControlText is inverted when it falls on the same side of half brightness as the
			    // strip's surface, so the text contrasts with the tabs.
			    if( color.GetBrightness() < 0.5f == GetSurfaceNormalGradientColor1().GetBrightness() < 0.5f )
					color = Colors.Invert( color );

			    return color;
			}

			public static Color GetTextDisabledColor()
			{
				Color			result								= GetTextColor();

			    // Disabled text moves away from the normal text's brightness: dark text becomes
			    // much lighter and light text becomes darker.
			    if( result.GetBrightness() < 0.5f)
					result = ControlPaint.LightLight( result );
				else
					result = ControlPaint.Dark( result );

			    return result;
			}

			#endregion
		}

		private class SafariColors: Colors
		{
			#region Construction

			private SafariColors()
			{
			}

			#endregion


			#region Methods

			/// <summary>
			/// This hides the base outline color. Safari drawing code that calls it through this
			/// class gets black.
			/// </summary>
			public static new Color GetOutlineColor()
			{
			    return Color.Black;
			}

			public static Color GetSurfaceHotColor()
			{
			    return Color.FromArgb( 128, Color.Black );
			}

			public static Color GetSurfaceNormalColor()
			{
			    return Color.FromArgb( 48, Color.Black );
			}

			public static Color GetTextColor()
			{
			    return Color.FromArgb( 225, Color.Black );
			}

			public static Color GetTextPressedColor()
			{
			    return Color.Black;
			}

			public static Color GetTextTrackedColor()
			{
			    return Color.White;
			}

			#endregion
		}

		private static class StringFormats
		{
			#region Data

			private static StringFormat ribbonGroup;
			private static StringFormat ribbonItem;
			private static StringFormat safariTabControl;
			private static StringFormat tabControl;

			#endregion


			#region Properties

			public static StringFormat RibbonGroup
			{
				get
				{
					if( ribbonGroup == null )
					{
						// The generic default format is cloned so the settings below never change
						// the shared instance. Each format is built once on first use and cached.
						ribbonGroup						= (StringFormat) StringFormat.GenericDefault.Clone();
						ribbonGroup.Alignment			= StringAlignment.Near;
						ribbonGroup.LineAlignment		= StringAlignment.Near;
						ribbonGroup.Trimming			= StringTrimming.Character;
						ribbonGroup.FormatFlags			|= StringFormatFlags.NoWrap;
					}

			        return ribbonGroup;
				}
			}

			public static StringFormat RibbonItem
			{
				get
				{
					if( ribbonItem == null )
					{
						ribbonItem						= (StringFormat) StringFormat.GenericDefault.Clone();
						ribbonItem.Alignment			= StringAlignment.Center;
						ribbonItem.LineAlignment		= StringAlignment.Near;
						ribbonItem.Trimming				= StringTrimming.EllipsisCharacter;
					}

			        return ribbonItem;
				}
			}

			public static StringFormat SafariTabControl
			{
				get
				{
					if( safariTabControl == null )
					{
						safariTabControl				= (StringFormat) StringFormat.GenericDefault.Clone();
						safariTabControl.Alignment		= StringAlignment.Near;
						safariTabControl.LineAlignment	= StringAlignment.Center;
						safariTabControl.Trimming		= StringTrimming.EllipsisCharacter;
						safariTabControl.FormatFlags	|= StringFormatFlags.NoWrap;
					}

			        return safariTabControl;
				}
			}

			public static StringFormat TabControl
			{
				get
				{
					if( tabControl == null )
					{
						tabControl						= (StringFormat) StringFormat.GenericDefault.Clone();
						tabControl.Alignment			= StringAlignment.Center;
						tabControl.LineAlignment		= StringAlignment.Center;
						tabControl.Trimming				= StringTrimming.EllipsisCharacter;
						tabControl.FormatFlags			|= StringFormatFlags.NoWrap;
					}

			        return tabControl;
				}
			}

			#endregion
		}

		#endregion
	}
}
