/*
 * Closes the initials popup by playing its parent's animation backwards after a completed click.
 */
using UnityEngine;

public class SaveNameButton : MonoBehaviour {

	bool pressed;
	
	void Start () {
		pressed=false;
	}
	
	void OnMouseDown()
	{
		pressed=true;
		transform.localScale-=new Vector3(0.1f,0.1f,0f);
	}
	
	void OnMouseExit()
	{
		// Scale is changed by a relative step, so it is restored only when a press has actually
		// shrunk it.
		if(pressed)
		{
			pressed=false;
			transform.localScale+=new Vector3(0.1f,0.1f,0f);
		}
	}
	
	void OnMouseUp()
	{
		
		if(pressed)
		{
			transform.localScale+=new Vector3(0.1f,0.1f,0f);
			// Speed -1 starting from normalizedTime 1 plays the clip from its end back to its
			// start.
			transform.parent.animation["PopupInitialsAnimatioon"].speed = -1;
			transform.parent.animation["PopupInitialsAnimatioon"].normalizedTime=1f;
			pressed=false;
			
			transform.parent.animation.Play("PopupInitialsAnimatioon");
		}
	}
}
