/*
 * Fills list and combo boxes with preset durations in hours. The step in minutes comes from the
 * interval style in the static Configs. Each value is the step count times the step, divided by 60
 * and formatted to two decimals.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TimeBiller;

internal class DurationInterval {

    /// <summary>
    /// Must be assigned before any Load method is called, because each one reads the interval style
    /// from it.
    /// </summary>
    public static Configs AppConf;

    public static void LoadIntervals(ListBox List)
    {
        double dInt = 0, dVal;
        // Maps the configured style to a step in minutes: 6, 10, 15, 20 or 30.
        IntervalStyle Int = AppConf.GetIntervalStyle();
        switch (Int)
        {
            case IntervalStyle.Int10:
                dInt = 10;
                break;
            case IntervalStyle.Int15:
                dInt = 15;
                break;
            case IntervalStyle.Int20:
                dInt = 20;
                break;
            case IntervalStyle.Int30:
                dInt = 30;
                break;
            case IntervalStyle.Int6:
                dInt = 6;
                break;
        }
        // Runs up to 720 minutes (12 hours). With a 15-minute step this adds 48 items, "0.25",
        // "0.50" through "12.00". A 6-minute step gives 120 items starting at "0.10".
        for (double i = dInt; i <= (60 * 12); i += dInt)
        {
            dVal = i / 60;
            List.Items.Add(dVal.ToString("f2"));
        }
    }

    /// <summary>
    /// Same as the ListBox overload, but fills a ComboBox.
    /// </summary>
    public static void LoadIntervals(ComboBox Combo)
    {
        double dInt = 0, dVal;
        IntervalStyle Int = AppConf.GetIntervalStyle();
        switch (Int)
        {
            case IntervalStyle.Int10:
                dInt = 10;
                break;
            case IntervalStyle.Int15:
                dInt = 15;
                break;
            case IntervalStyle.Int20:
                dInt = 20;
                break;
            case IntervalStyle.Int30:
                dInt = 30;
                break;
            case IntervalStyle.Int6:
                dInt = 6;
                break;
        }
        for (double i = dInt; i <= (60 * 12); i += dInt)
        {
            dVal = i / 60;
            Combo.Items.Add(dVal.ToString("f2"));
        }
    }

    /// <summary>
    /// Like LoadIntervals, but covers only the first hour.
    /// </summary>
    public static void LoadMinIntervals(ListBox List)
    {
        double dInt = 0, dVal;
        IntervalStyle Int = AppConf.GetIntervalStyle();
        switch (Int)
        {
            case IntervalStyle.Int10:
                dInt = 10;
                break;
            case IntervalStyle.Int15:
                dInt = 15;
                break;
            case IntervalStyle.Int20:
                dInt = 20;
                break;
            case IntervalStyle.Int30:
                dInt = 30;
                break;
            case IntervalStyle.Int6:
                dInt = 6;
                break;
        }
        // Stops at 60 minutes, so a 15-minute step yields just "0.25", "0.50", "0.75" and "1.00".
        for (double i = dInt; i <= 60; i += dInt)
        {
            dVal = i / 60;
            List.Items.Add(dVal.ToString("f2"));
        }
    }
}
