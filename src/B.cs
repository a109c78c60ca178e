public partial class FoodInterface
{
	//第二個食物接口: Apple 也以它來吃
	public interface B
	{
		void eat ();
	}
}
