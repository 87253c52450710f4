/*
 * Fits a tutorial click holder to the screen at Start. It scales the holder by the main camera's
 * aspect relative to 1.77. It places the holder horizontally with AdditionalCamera's viewport, at
 * 0.51 for the left holder and 0.49 otherwise. It also lowers the holder by 0.3 for aspects from
 * 1.5 to below 1.77 and by 1 below 1.5.
 */
using UnityEngine;

public class TutorialScaleAndPositioning : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Camera additionalCamera = GameObject.Find("AdditionalCamera").GetComponent<Camera>();

        Vector3 scale = transform.localScale;
        // E.g. an aspect of 1.333 scales by about 0.753, while 1.77 or wider keeps or enlarges the
        // size.
        scale *= Camera.main.aspect / 1.77f;
		
        if (Camera.main.aspect >= 1.77f)
        {
            if (transform.name == "TurnLeftTutorialClickHolder")
            {
                transform.position = new Vector3(additionalCamera.ViewportToWorldPoint(new Vector3(0.51f, 1f, 0f)).x, transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(additionalCamera.ViewportToWorldPoint(new Vector3(0.49f, 1f, 0f)).x, transform.position.y, transform.position.z);
            }
        }
        else if (Camera.main.aspect >= 1.5f)
        {
            if (transform.name == "TurnLeftTutorialClickHolder")
            {
                transform.position = new Vector3(additionalCamera.ViewportToWorldPoint(new Vector3(0.51f, 1f, 0f)).x, transform.position.y - 0.3f, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(additionalCamera.ViewportToWorldPoint(new Vector3(0.49f, 1f, 0f)).x, transform.position.y - 0.3f, transform.position.z);
            }
        }
        else
        {
            if (transform.name == "TurnLeftTutorialClickHolder")
            {
                transform.position = new Vector3(additionalCamera.ViewportToWorldPoint(new Vector3(0.51f, 1f, 0f)).x, transform.position.y - 1f, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(additionalCamera.ViewportToWorldPoint(new Vector3(0.49f, 1f, 0f)).x, transform.position.y - 1f, transform.position.z);
            }
        }
        // The scale is applied after positioning, and only to the holder's own transform.
        transform.localScale = scale;
	}
}
