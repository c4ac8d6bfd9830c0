/*
 * A list element type adding nothing of its own to UIElement.
 */
namespace Politics
{
	public class UIBankElement : UIElement
	{
	}
}
