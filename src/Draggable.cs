/*
 * Drags an object with touch input: a press lifts its sprites to TouchBackground's top sorting
 * layer, drags set a target point that Update chases at MaxSpeed, and release restores the layer
 * and snaps x and y to a spot TouchBackground picks. Non-stackable objects stay registered with
 * TouchBackground from Start to OnDestroy.
 */
using UnityEngine;

public class Draggable : MBehaviour {
	public SpriteRenderer[] sprites = new SpriteRenderer[0];
	
	private bool dragged;
	private bool pickedUp;
	public bool isDragged {
		get {
			return pickedUp;
		}
	}
	
	public Collider collider;
	private Vector3 destination;
	
	public bool NonStackable;
	public bool CanDropOnNonStackable;
	
	public float MaxSpeed = 1;
	public float Rebounce = 3;
	
	private int oriLayer;
	
	private bool OoBoundTriggered = false;
	private GenericTrigger trigger;
	
	public void InitLayer(int layer) {
		foreach (SpriteRenderer s in sprites) {
			s.sortingLayerName = "s"+layer.ToString();
		}
	}
	
	private void Awake() {
		// Only stackable objects restore their layer on release, so only they record it.
		if (!NonStackable && sprites.Length>0)
			oriLayer = sprites[0].sortingLayerID;
	}
	
	private void Start() {
		if (NonStackable) TouchBackground.AddNonStackable(this);
	}
	
	private void Update() {
		// Moves at most MaxSpeed*deltaTime per frame; with MaxSpeed 1 at 60 fps that is about
		// 0.017 units.
		if (dragged) transform.position += Vector3.ClampMagnitude(destination-transform.position, MaxSpeed*Time.deltaTime);
		
		if(OoBoundTriggered) {
			OoBoundTriggered = false;
			if(trigger != null) trigger();
		}
	}
	
	public void AddListener(GenericTrigger listener) {
		trigger += listener;
	}
	public void RemoveListener(GenericTrigger listener) {
		trigger -= listener;
	}
	
	private void OnPress(bool pressed) {
		if (!pressed) {
			dragged = false;
			pickedUp = false;
			if (!NonStackable)
			foreach (SpriteRenderer s in sprites) {
				s.sortingLayerID = oriLayer;
			}
			
			Vector3 target = CanDropOnNonStackable?
				TouchBackground.ClosestMovableCanStack(this, transform.position, Rebounce, false):
				TouchBackground.ClosestMovableNonStack(this, transform.position, Rebounce, 8, false);
			
			transform.position = new Vector3(target.x, target.y, transform.position.z);
		} else {
			pickedUp = true;
			foreach (SpriteRenderer s in sprites)
				s.sortingLayerID = TouchBackground.TopLayer;
		}
	}
	
	private void OnDrag(Vector2 delta) {
		destination = TouchBackground.WorldPoint(transform.position.z);
		dragged = true;
	}
	
	/// <summary>
	/// Only sets a flag; listeners run on the next Update.
	/// </summary>
	public void OutOfBoundTrigger() {
		OoBoundTriggered = true;
	}
	
	private void OnDestroy() {
		if (NonStackable) TouchBackground.RemoveNonStackable(this);
	}
}
