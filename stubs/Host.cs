/*
 * Stand-in for the host program: a menu window with the plug-in for the account given on the
 * command line (code, id, name), and Start, Stop and Reset buttons.
 */
using System;
using System.Windows.Forms;
using Obsalin;
using Serenity;

static class Host
{
	[STAThread]
	static void Main(string[] args)
	{
		var menu = new Form { Width = 640, Height = 480 };
		var account = new Account { Code = args[0], Id = int.Parse(args[1]), Name = args[2] };
		IPlugin2 plugin = new AppPlugin(account, menu);
		menu.Text = plugin.Name();
		var start = new Button { Text = "Start" };
		start.Click += (s, e) => plugin.Start();
		var stop = new Button { Text = "Stop", Left = 80 };
		stop.Click += (s, e) => plugin.Stop();
		var reset = new Button { Text = "Reset", Left = 160 };
		reset.Click += (s, e) => plugin.ResetCount();
		var form = plugin.PluginForm();
		form.TopLevel = false;
		form.Top = 30;
		menu.Controls.AddRange(new Control[] { start, stop, reset, form });
		form.Show();
		Application.Run(menu);
	}
}
