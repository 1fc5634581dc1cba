/*
 * The texts of the forms, in English by default.
 */
namespace Obsalin
{
	/// <summary>
	/// Read through BaseConfig&lt;CT&gt;.Current; the settings form titles its second tab with
	/// Filters, and the tests compare that title with the shared instance.
	/// </summary>
	public class CT
	{
		public string Options {get; set;} = "Options";
		public string Filters {get; set;} = "Filters";
		public string Login {get; set;} = "Login";
		public string Username {get; set;} = "Username";
		public string Password {get; set;} = "Password";
		public string IsSaveOnlyHasPhone {get; set;} = "Save only ads with a phone";
		public string Interval {get; set;} = "Interval";
		public string GetList {get; set;} = "Get list";
		public string GetDetail {get; set;} = "Get detail";
		public string NextPage {get; set;} = "Next page";
		public string Seconds {get; set;} = "seconds";
		public string FilterBlockedUrls {get; set;} = "Blocked urls, one a line";
		public string ResetDefault {get; set;} = "Reset to default";
		/// <summary>
		/// Shown below the phone-initials box; the tests expect that label to also contain the
		/// initials typed into the box.
		/// </summary>
		public string PhoneInitial {get; set;} = "only phones with these initials are saved";
	}
}
