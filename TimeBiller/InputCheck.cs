/*
 * Checks whether a string converts to a double, returning false instead of throwing on format,
 * overflow or argument errors.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

internal class InputCheck
{
	public InputCheck()
	{

	}

	public static bool IsNumberValid(String StrNum)
	{
		bool bResult = true;

		try
		{
			double dStrNum = Convert.ToDouble(StrNum);
		}
		catch (System.OverflowException)
		{
			bResult = false;
		}
		catch (System.FormatException)
		{
			bResult = false;
		}
		catch (System.ArgumentException)
		{
			bResult = false;
		}

		return bResult;
	}
}
