/*
 * Clicking this object's collider randomly fires one of three triggers on the Animator cached in
 * Start.
 */
using UnityEngine;

public class AnimatedCharacterScritpt : MonoBehaviour 
{
		private Animator anim;
		void Start () 
		{
				anim = GetComponent<Animator>();
		}
		
		void OnMouseDown()
		{
			// Integer Range excludes the upper bound, so this gives 0 to 3; a 0 falls to default
			// and plays nothing, so each trigger has a one-in-four chance.
			int animationrandom = Random.Range(0,4);
			
			switch(animationrandom)
			{
				case 1:		
							anim.SetTrigger("Animation1");
							break;
				case 2:		
							anim.SetTrigger("Animation2");
							break;
				case 3:		
							anim.SetTrigger("Animation3");
							break;

				default:		
				break;
			}
		}
}
