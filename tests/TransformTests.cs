/*
 * Drives Form1 as a user would: sets a row limit, clicks the transform button and checks the exact
 * lines that appear in the output list box.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Async_CS
{
	public class TransformTests
	{
		[Fact]
		public void GoListsTheFirstParamEmployeesNodeByNode()
		{
			using (Form1 form = new Form1())
			{
				form.Show();
				// The limit of 2 is set before the click and matches the two employee entries
				// expected below.
				form.Controls["MaxNumOfRows"].Text = "2";
				((Button)form.Controls["TransformButton"]).PerformClick();

				string[] lines = ((ListBox)form.Controls["OutputList"]).Items.Cast<string>().ToArray();
				// Each string is one list item, indented two spaces per nesting level.
				Assert.Equal(new string[] {
					"<employees >",
					"  <employee id=\"1\" dept=\"Sales\" >",
					"    Ada Brennan",
					"  </employee>",
					"  <employee id=\"2\" dept=\"Sales\" >",
					"    Bruno Castell",
					"  </employee>",
					"</employees>" }, lines);
			}
		}
	}
}
