/*
 * Ties one account to the host by building its worker form and template form, then forwards stop,
 * count reset and start calls to the worker.
 */
using System.Threading.Tasks;
using Serenity;


namespace Obsalin
{
	public class AppPlugin:IPlugin2
	{
		public readonly Account Account;
		public readonly FrmOlxComAr FrmPlugin;
		public readonly FrmTemplate FrmTemplate; 
		public AppPlugin(Account account,dynamic frmMenu) {
			Account = account;
			FrmPlugin = new FrmOlxComAr(account,frmMenu);
			// The worker form must exist first, because the template form receives it.
			FrmTemplate =new FrmTemplate( account,frmMenu ,FrmPlugin) ;
		}
		public string Name() {
			// The name joins the account code, a separator produced by SERT, and the id.
			return Account.Code + StringExtensions.SERT("檭", 873360000) + Account.Id;
		}
		public FrmTemplate PluginForm() {
			return FrmTemplate;
		}
		public void Stop() {//stop plugin
			FrmPlugin.Close();
		}
		public void ResetCount() {
			FrmPlugin.ResetCount();
		}
		/// <summary>
		/// Nothing is awaited here, so the task completes as soon as FrmPlugin.Start returns.
		/// </summary>
		public async Task Start() {
			FrmPlugin.Start();
		}
	}
}
