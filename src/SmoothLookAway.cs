using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look Away")]
public class SmoothLookAway : MonoBehaviour {

	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	
	public void LateUpdate () {
		if (target) {
			if (smooth)
			{
				// Look away from the target and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(transform.position - target.position);
			
				// Turns a fraction of the remaining angle each frame, e.g. 0.016 s × 6 ≈ 0.1.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else {
				transform.LookAt(target);
				// Adds 180 degrees to the pitch after facing the target, so it faces away as the
				// smooth branch does, but turned upside down.
				var newXRotation = 180 + transform.eulerAngles.x;

    
				transform.eulerAngles = new Vector3(newXRotation, transform.eulerAngles.y, transform.eulerAngles.z);
			}
		}
	}

	public void Update () {
			
	}
	
	public void Start () {
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
}
