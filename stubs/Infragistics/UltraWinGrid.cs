// Stand-in for Infragistics.Win.UltraWinGrid (UltraGrid): a DataGridView with the members TimeBiller calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : DataGridView, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}
}
