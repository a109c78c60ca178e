/*
 * Copies the saved coin and gem totals into two UI labels at start and exposes the last-awakened
 * component through a static field.
 */
using UnityEngine;

public class Acc_PlayInfo : MonoBehaviour 									// 현재 플레이어가 가지고 있는 포인트 정보
{
	public static Acc_PlayInfo instance;
	
	public UILabel coinvalue;
	public UILabel gemvalue;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{
		coinvalue.text  = PxSave.instance.coin.ToString();
		gemvalue.text  = PxSave.instance.gem.ToString();
	}
	void Update () 
	{
		
	}
}
