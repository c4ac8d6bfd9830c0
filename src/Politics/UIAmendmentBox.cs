/*
 * A box type with no members beyond those of UIElement.
 */
namespace Politics
{
	public class UIAmendmentBox : UIElement
	{
	}
}
