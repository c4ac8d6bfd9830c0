/*
 * A window type adding nothing of its own to UIWindow.
 */
namespace Politics
{
	public class UIEvent : UIWindow
	{
	}
}
