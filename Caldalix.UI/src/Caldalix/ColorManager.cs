using System.Drawing;

namespace Caldalix
{
	public class ColorManager
	{
		public ColorManager() { }

		/// <summary>
		/// Clamps only in the direction of the change: a positive diff caps the component at 255, a
		/// negative diff floors it at 0.
		/// </summary>
		static void ColorDiff(ref int component, int diff)
		{
			component += diff;
			if (diff >= 0)
			{
				if (component > 255)		component = 255;
			}
			else
			{
				if (component < 0)			component = 0;
			}
		}


		/// <summary>
		/// Gets a new Color based on original color which is brighter or darker than original 
		/// by the amount specified in 'diff', added to each of the red, green and blue components
		/// </summary>
		/// <param name="diff">amount added to each color component for the new Color ( +/- )</param>
		public static Color Brightness(Color color  , int diff )
		{
			int r = color.R;
			int g = color.G;
			int b = color.B;

			ColorDiff( ref r, diff);
			ColorDiff( ref g, diff);
			ColorDiff( ref b, diff);


			// Alpha is copied unchanged; only red, green and blue shift.
			return Color.FromArgb(color.A, r, g, b);
		}


		/// <summary>
		/// Integer linear blend, e.g. original 100, added 200, pct 25 gives 100 + 100*25/100 = 125.
		/// Percent outside 0..100 can push a component past 0..255, and FromArgb then throws.
		/// </summary>
		static int Mix(int original, int added, int pct)
		{
			int  diff = added-original;
			return original+ (diff * pct / 100);
		}

		/// <summary>
		/// Gets a new Color which beends the 'original' and the 'added' mixed in a percentage specified in 'percent' parameter
		/// </summary>
		/// <param name="original">original Color</param>
		/// <param name="added">color that has to be mixed into 'original'</param>
		/// <param name="percent">amount of 'added' color that has to be mixed into 'original'</param>
		public static Color MixColors(Color original, Color added, int percent)
		{
			int r = Mix( original.R, added.R, percent);
			int g = Mix( original.G, added.G, percent);
			int b = Mix( original.B, added.B, percent);

			return Color.FromArgb(original.A, r, g, b);
		}


	}
}
