using UnityEngine;

public class CameraTracksPlayer : MonoBehaviour {

	public GameObject player;
	Vector3 offset;

	void Awake()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}
	// Use this for initialization
	void Start () {
		offset = transform.position;
	}


	void LateUpdate()
	{
		Vector3 pos = transform.position;
		pos.z = player.transform.position.z + offset.z;
		transform.position = pos;
	}
}
