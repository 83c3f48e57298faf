using System.Drawing;

/// <summary>
/// Summary description for ColourHelper.
/// </summary>
public class ColourHelper
{
	public static Color ContrastColour ( Color crSrc )
	{
		// ToArgb is signed with alpha in the top byte, so for opaque colours these comparisons
		// order by red, then green, then blue.
		int	iADark = crSrc.ToArgb ();

		// for yellow we want to use black
		if (  iADark >= Color.FromArgb ( 240, 240, 0 ).ToArgb () &&
			  iADark < Color.FromArgb ( 0, 0, 1 ).ToArgb () )
			return ( Color.Black );

		// for gray we do the following
		if ( iADark >= Color.FromArgb ( 192, 192, 192 ).ToArgb () )
		{
			// for bright colors change to black
			if ( 0 == crSrc.R && 0 == crSrc.G )
				return ( Color.White );
			else
				return ( Color.Black );
		}

		return ( Color.White );
	}

}
