/*
 * An empty window type; it declares no members beyond UIWindow.
 */
namespace Politics
{
	public class UIPerson : UIWindow
	{
	}
}
