/*
 * Reports, as text, the version of the assembly containing ApplicationInfo.
 */
namespace Selmevex.Core.Framework.Utility
{
	public static class ApplicationInfo
	{
		public static string AppVersionText => typeof(ApplicationInfo).Assembly.GetName().Version.ToString();
	}
}
