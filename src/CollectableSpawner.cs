/*
 * On wake, replaces itself with one copy of collectable at its own position, using the prefab's
 * rotation.
 */
using UnityEngine;

public class CollectableSpawner : MonoBehaviour {

	public GameObject collectable;

	void Awake () {
		Instantiate (collectable, transform.position, collectable.transform.rotation);
		Destroy (gameObject);
	}
}
