/*
 * Keeps one ColumnMetrics per DateTimeInterval, creating it the first time the indexer asks for
 * that interval, and lets callers enumerate, invalidate or take the widest label across them.
 * Lookups go by the interval object's dictionary equality and hash. DirtyMetrics clears cached
 * sizes either for every entry or for a single interval, and unlike the indexer it never adds an
 * entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;

using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	internal class ColumnMetricsTable: IEnumerable<ColumnMetrics>
	{
		#region Private Variables
		private UltraTimelineView control;
		
		/// <summary>
		/// Entries are added by GetColumnMetrics and are not removed anywhere in this class, so
		/// each metrics object lasts as long as the table.
		/// </summary>
		private Dictionary<DateTimeInterval, ColumnMetrics> dictionary = new Dictionary<DateTimeInterval, ColumnMetrics>();

		#endregion
		internal ColumnMetricsTable(UltraTimelineView control)
		{
			this.control = control;
		}
        #region Properties

        /// <summary>
        /// Zero when the table is empty; reading it measures every entry whose label cache is
        /// empty.
        /// </summary>
        public int LargestLabelWidth
        {
            get
            {
                int largestLabelWidth = 0;
                foreach (ColumnMetrics cm in this)
                {
                    largestLabelWidth = Math.Max(largestLabelWidth, cm.LabelWidth);
                }
                return largestLabelWidth;
            }
        }
        #endregion // Properties

        #region Methods
        public void DirtyMetrics()
        {
            foreach (ColumnMetrics cm in this)
            {
                cm.Dirty();
            }
        }

        /// <summary>
        /// Does nothing for an interval without an entry, since a new entry would start with empty
        /// caches anyway.
        /// </summary>
        public void DirtyMetrics(DateTimeInterval interval)
        {
            ColumnMetrics cm = this.dictionary.ContainsKey(interval) ? this.dictionary[interval] : null;
            if (cm != null)
                cm.Dirty();
        }
        #endregion // Methods
        /// <summary>
        /// Never returns null: a missing interval gets a new ColumnMetrics added, so merely reading
        /// through the indexer grows the table.
        /// </summary>
        public ColumnMetrics this[DateTimeInterval interval]
        {
            get { return this.GetColumnMetrics(interval); }
        }

        private bool HasColumnMetrics(DateTimeInterval interval)
        {
            return this.dictionary.ContainsKey(interval);
        }

        private ColumnMetrics GetColumnMetrics(DateTimeInterval interval)
        {
            ColumnMetrics cm = this.HasColumnMetrics(interval) ? this.dictionary[interval] : null;

            if (cm == null)
            {
                cm = new ColumnMetrics(this.control, interval);
                this.dictionary.Add(interval, cm);
            }

            return cm;
        }

        IEnumerator<ColumnMetrics> IEnumerable<ColumnMetrics>.GetEnumerator()
        {
            return this.GetMyEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetMyEnumerator();
        }

        /// <summary>
        /// The table must not gain entries while this enumeration runs, because a Dictionary
        /// enumerator throws InvalidOperationException after the dictionary changes.
        /// </summary>
        private IEnumerator<ColumnMetrics> GetMyEnumerator()
        {
            Dictionary<DateTimeInterval, ColumnMetrics>.ValueCollection vals = this.dictionary.Values;

            foreach (ColumnMetrics item in vals)
            {
                yield return item;
            }
        }
    }
}
