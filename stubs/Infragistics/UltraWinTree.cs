// Stand-in for Infragistics.Win.UltraWinTree (UltraTree): a plain TreeView with the members TimeBiller calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public class UltraTree : TreeView, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}
}
