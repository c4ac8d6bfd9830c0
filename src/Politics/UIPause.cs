namespace Politics
{
	public class UIPause : UIWindow
	{
	}
}
