/*
 * An ad found on a list page, the lead read from its page, and a line of the run's log.
 */
namespace Obsalin
{
	public class LeadTarget
	{
		public string Id {get; set;}
		public string Url {get; set;}
	}

	public class Lead
	{
		public string Id {get; set;}
		public string Name {get; set;}
		public string Phone {get; set;}
		public string Url {get; set;}
	}

	public class Log
	{
		public string Message {get; set;}
	}
}
