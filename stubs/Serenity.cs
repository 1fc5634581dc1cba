/*
 * Stand-in for the host's library: the plug-in interface, the account a plug-in is loaded for, and
 * the template window that shows a plug-in's worker form inside it.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Serenity
{
	public interface IPlugin2
	{
		string Name();
		FrmTemplate PluginForm();
		void Stop();
		void ResetCount();
		Task Start();
	}

	public class Account
	{
		public string Code {get; set;}
		public int Id {get; set;}
		public string Name {get; set;}
	}

	public class FrmTemplate : Form
	{
		public FrmTemplate(Account account, dynamic frmMenu, Form plugin)
		{
			Text = account.Name;
			Size = plugin.Size;
			plugin.TopLevel = false;
			plugin.FormBorderStyle = FormBorderStyle.None;
			plugin.Dock = DockStyle.Fill;
			Controls.Add(plugin);
			plugin.Show();
		}
	}
}
