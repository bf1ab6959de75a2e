using UnityEngine;

public class RotationBG : MonoBehaviour {

	public float turnSpeed = 10f;

	// Update is called once per frame
	void Update () {
		// Turns turnSpeed degrees per second about Z, independent of frame rate.
		transform.Rotate(Vector3.forward, turnSpeed*Time.deltaTime);
	}
}
