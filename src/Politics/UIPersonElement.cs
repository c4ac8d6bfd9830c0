/*
 * An empty element type; it declares nothing beyond UIElement.
 */
namespace Politics
{
	public class UIPersonElement : UIElement
	{
	}
}
