/*
 * Each frame turns this object toward cameraTr, or only around the vertical axis when
 * onlyAroundYAxis is set.
 */
using UnityEngine;

public class AlwaysFaceToCamera : MonoBehaviour
{
	public Transform cameraTr;
	
	public bool onlyAroundYAxis;

	private void Update()
	{
		if(!this.onlyAroundYAxis)
		{
			base.transform.LookAt(this.cameraTr);
		}
		else
		{
			Vector3 toCamera = this.cameraTr.position - base.transform.position;
			toCamera.y = 0f;
			base.transform.rotation = Quaternion.LookRotation(toCamera);
		}
	}
}
