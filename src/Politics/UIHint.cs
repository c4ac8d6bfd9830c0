/*
 * A text window type that adds no members to UIText.
 */
namespace Politics
{
	public class UIHint : UIText
	{
	}
}
