/*
 * A window type with no members beyond those of UIWindow.
 */
namespace Politics
{
	public class UIBenchmarking : UIWindow
	{
	}
}
