/*
 * The run's settings, shared through BaseConfig<AppSettings>.Current. Intervals are in seconds.
 */
namespace Obsalin
{
	/// <summary>
	/// Each Min/Max pair bounds an inclusive random pause, so IntervalListMin 1 and IntervalListMax
	/// 3 give a wait of 1, 2 or 3 whole seconds.
	/// </summary>
	public class AppSettings
	{
		public string Username {get; set;} = "";
		public string Password {get; set;} = "";
		public bool IsSaveOnlyHasPhone {get; set;}
		public string PhoneFormat {get; set;} = "+54 9 11 1234-5678";
		public string FilterPhoneInitial {get; set;} = "";
		public int IntervalListMin {get; set;} = 1;
		public int IntervalListMax {get; set;} = 3;
		public int IntervalNextPageMin {get; set;} = 2;
		public int IntervalNextPageMax {get; set;} = 5;
		public int IntervalDetailMin {get; set;} = 1;
		public int IntervalDetailMax {get; set;} = 3;
		/// <summary>
		/// A target is skipped when its url contains any trimmed, non-blank line of this text.
		/// </summary>
		public string FilterUrls {get; set;} = "";
	}
}
