/*
 * NGUI button that darkens its sprite to half brightness while pressed. On a release with no drag
 * in between, it restores the colour, plays the optional MasterAudio sound and loads url into
 * SharedWebView.instance; a drag restores the colour and cancels the load.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class WebviewButton : MonoBehaviour 
{
	public string url;
	public string sound;
	
	private UISprite _mySprite;
	private UISprite mySprite
	{
		get
		{
			// The sprite, scale, both colours and the sound check are captured once, on first use
			// or in Awake, whichever comes first.
			if (toGetSprite)
			{
				GetSprite();
			}
			
			return _mySprite;
		}
	}
	
	private bool isDragged;
	private float origSize;
	private Color origColor;
	private Color greyColor;
	
	private bool hasSound;
	
	private bool toGetSprite = true;
	
	private void GetSprite()
	{
		toGetSprite = false;
		_mySprite = GetComponent<UISprite>();
		origSize = transform.localScale.x;
		
		origColor = mySprite.color;
		greyColor = new Color(origColor.r * 0.5f, origColor.g * 0.5f, origColor.b * 0.5f, 1);
		
		hasSound = sound.Length > 0;
	}
	
	void OnDrag(Vector2 delta)
	{
		if (!isDragged)
		{
			mySprite.color = origColor;
		}
		
		isDragged = true;
	}
	
	public void OnPress(bool pressed)
	{
		if(pressed)
		{
			mySprite.color = greyColor;
			isDragged = false;
		}
		else
		{
			if (isDragged)
			{
				return;
			}
			
			mySprite.color = origColor;
			
			if(hasSound)
			{
				MasterAudio.PlaySoundAndForget(sound);
			}
			
			SharedWebView.instance.Load(url);
		}
	}
	
	void Awake()
	{
		if (toGetSprite)
		{
			GetSprite();
		}
	}
}
