/*
 * Wires NGUI click handlers for the shop in Awake and swaps between the gem page and the coin
 * page. Clicks on the gem or coin tab buttons run OnShopClick. It shows the chosen tab's active
 * image and page and the other tab's inactive image. The item pictures have handlers that only log
 * the clicked object's name.
 */
using TextLocalization;
using UnityEngine;

public class ShopMenu : MonoBehaviour
{
		public GameObject shopbutton;
		public GameObject m_gem_shop_ui;
		public GameObject money_shop_ui;

		public GameObject TabA_Active;
		public GameObject TabA_Inactive;
		public GameObject PageA;

		public GameObject TabB_Active;
		public GameObject TabB_Inactive;
		public GameObject PageB;
	
		/// <summary>
		/// Sized to six here, but Awake loops over whatever length the arrays have when it runs.
		/// </summary>
		public GameObject[]	gem_shop_pic = new GameObject[6];
		public GameObject[] coin_shop_pic = new GameObject[6];

		void Awake ()
		{
				UIEventListener.Get(m_gem_shop_ui).onClick = OnShopClick;
				UIEventListener.Get(money_shop_ui).onClick = OnShopClick;
				UIEventListener.Get(shopbutton).onClick = OnShopClick;
				
				for (int i = 0; i < gem_shop_pic.Length; i++) {
						UIEventListener.Get (gem_shop_pic [i]).onClick = On_Gem_Shop_Pic_Click;
				}
				
				for (int j = 0; j < coin_shop_pic.Length; j++) {
						UIEventListener.Get (coin_shop_pic [j]).onClick = On_Coin_Shop_Pic_Click;
				}
		
		}

		private void On_Coin_Shop_Pic_Click (GameObject button)
		{
				Debug.Log (button.name);

		}

		private void On_Gem_Shop_Pic_Click (GameObject button)
		{
				Debug.Log (button.name);
		}

		private void OnShopClick (GameObject button)
		{

				Debug.Log ( "button"+button.name);
				// Compared by reference, so a click on any other object, including shopbutton,
				// matches neither branch and leaves the tabs as they are.
				if (button == m_gem_shop_ui) {
						TabA_Active.SetActive (true);
						TabA_Inactive.SetActive (false);
						TabB_Active.SetActive (false);
						TabB_Inactive.SetActive (true);
			
						PageA.SetActive (true);
						PageB.SetActive (false);
			
				}
		
				if (button == money_shop_ui) {
						TabA_Active.SetActive (false);
						TabA_Inactive.SetActive (true);
						TabB_Active.SetActive (true);
						TabB_Inactive.SetActive (false);

						PageB.SetActive (true);
						PageA.SetActive (false);
			
				}	
		}

	
		void Start ()
		{

				
		}
	
	
		void Update ()
		{
		
		}
		

}
