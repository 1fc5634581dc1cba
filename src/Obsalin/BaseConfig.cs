/*
 * The one shared instance of a config class T.
 */
namespace Obsalin
{
	public class BaseConfig<T> where T : new()
	{
		public static T Current {get; set;} = new T();
	}
}
