using UnityEngine;

public class Billboarding : MonoBehaviour {

	Vector3 cameraDir;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		cameraDir = Camera.main.transform.forward;
		// Zeroing y keeps the object upright, so it turns only around the vertical axis.
		cameraDir.y = 0f;

		transform.rotation = Quaternion.LookRotation (cameraDir);
	}
}
