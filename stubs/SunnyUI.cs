/*
 * Stand-in for the Sunny.UI controls (the SunnyUI package is not served): bare subclasses of the
 * WinForms controls.
 */
using System.Windows.Forms;

namespace Sunny.UI
{
	public class UIEditForm : Form {}
	public class UITabControl : TabControl {}
	public class UITextBox : TextBox {}
	public class UILabel : Label {}
	public class UISymbolButton : Button {}
	public class UICheckBox : CheckBox {}
	public class UIComboBox : ComboBox {}
}
