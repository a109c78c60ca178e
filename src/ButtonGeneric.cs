/*
 * Turns a sprite-backed object into a button: pressing darkens its sprite to half brightness, and
 * releasing without a drag restores the color, then plays the configured sound, runs the onClick
 * delegates and invokes the optional trigger. The sprite, base scale and both colors are captured
 * once, in Awake or on first access through the mySprite property. Setup and SetTrigger configure
 * the button from code.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class ButtonGeneric : MBehaviour {
	
	public string sound;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public int arg = 0;

	private UISprite _mySprite;
	private bool isDragged;
	private float origSize;
	private Color origColor;
	private Color greyColor;
	private bool hasSound;
	private bool hasTrigger;
	private GenericTrigger trigger;
	private bool toGetSprite = true;

	private UISprite mySprite { 
		get
		{
			if(toGetSprite)
				GetSprite();
		
			return _mySprite; 
		}}

	private void Awake(){
		if(toGetSprite)
			GetSprite();
	}

	private void GetSprite(){
		toGetSprite = false;
		_mySprite = GetComponent<UISprite>();
        origSize = transform.localScale.x;
        origColor = mySprite.color;
        greyColor = new Color(origColor.r*0.5f, origColor.g*0.5f, origColor.b*0.5f, 1f);
		// Set on first sprite access; Setup sets it again with the sound it gives.
		hasSound = sound.Length>0;
	}
	
	void OnDrag (Vector2 delta){        
        if(!isDragged){
            // Restores the color on the first drag after a press; the release then returns early,
            // so no click fires.
            mySprite.color = origColor;
        }
        
        isDragged = true;
	}

	public void OnPress (bool pressed){
		if(pressed){
			mySprite.color = greyColor;
            isDragged = false;

		}else{		
            if(isDragged){ 
                return;
            }
            
            mySprite.color = origColor;
            
			if( hasSound ){
				MasterAudio.PlaySoundAndForget( sound);
			}

			if(onClick.Count>0){
				EventDelegate.Execute(onClick);
			}

			if(hasTrigger){
				trigger.Invoke();
			}
		}
	}

	public void Setup(EventDelegate _delegate, string _sound = "Click", int _arg = 0){
		onClick.Add(_delegate);
		sound = _sound;
		hasSound = sound.Length>0;
		arg = _arg;
	}

	public void SetTrigger(GenericTrigger _trigger){
		// A null trigger turns off invocation on release.
		hasTrigger = (_trigger!=null);
		trigger = _trigger;
	}

    public void SetSprite(string spriteName) {
        mySprite.spriteName = spriteName;
    }

}
