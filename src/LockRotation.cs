/*
 * Each frame, sets the object's rotation to the three stored angles one axis at a time, in the
 * order x, y and z, reading the rotation back before each write.
 */
using UnityEngine;

[System.Serializable]
public class LockRotation : MonoBehaviour {

	public float xAngle;
	public float yAngle;
	public float zAngle;
	
	public void Update ()  {
		Vector3 angles = transform.eulerAngles;
		angles.x = xAngle;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.y = yAngle;
		transform.eulerAngles = angles;
		angles = transform.eulerAngles;
		angles.z = zAngle;
		transform.eulerAngles = angles;
		
	}
	
	public void Main(){
	
	}

}
