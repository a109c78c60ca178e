using UnityEngine;

public partial class FoodInterface : MonoBehaviour
{
	
	//食物接口
	public interface food
	{
		void eat ();
	}
	
	//實現類
	public class Apple : A, food,B
	{
		public void eat ()
		{
			print ("調用父類與interface接口");
		}
	}
	
	public class A
	{
		
	}
	
	public void OnTriggerStay2D (Collider2D collision)
	{
	
	}
	
	// Use this for initialization
	void Start ()
	{
		// Calls eat once through the class and once through the interface; both reach the same
		// method.
		Apple apple = new Apple ();
		apple.eat ();

		food SP = new Apple ();
		SP.eat ();


		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
