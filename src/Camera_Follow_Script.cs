using UnityEngine;

/// <summary>
/// The world's main camera (orthographic): it follows the ball from behind and above, eases its
/// size to WantedOrthoSize (Controller_Script widens it with the boost level), shakes while boosting
/// on the ground and after a new boost level (Shake_Boost_Speed), and closes in on the runner while
/// Death_Cam_Status is 1 (death); 2 (revive) eases back out and ends at 0.
/// </summary>
[System.Serializable]
public class Camera_Follow_Script : MonoBehaviour
{
	public float WantedOrthoSize = 65f;
	[System.NonSerialized]
	public static bool Cam_Shake_Boost;
	[System.NonSerialized]
	public static int Death_Cam_Status;
	[System.NonSerialized]
	public static float Shake_Boost_Speed;

	private Transform Ball_T;
	private Camera Cam;
	private Vector3 Offset = new Vector3(-80, 40, 0);
	private float Death_Ortho_Size = 35f;

	public virtual void Start()
	{
		Cam_Shake_Boost = false;
		Death_Cam_Status = 0;
		Shake_Boost_Speed = 0;
		Ball_T = GameObject.Find("Ball").transform;
		Cam = GetComponent(typeof(Camera)) as Camera;
		Cam.orthographicSize = WantedOrthoSize;
		transform.position = Ball_T.position + Offset;
		transform.localEulerAngles = new Vector3(25, 90, 0);
	}

	public virtual void LateUpdate()
	{
		float size = WantedOrthoSize;
		Vector3 wanted = Ball_T.position + Offset;
		if(Death_Cam_Status == 1)
		{
			size = Death_Ortho_Size;
			wanted = Ball_T.position + Offset * 0.5f;
		}
		else if(Death_Cam_Status == 2 && Mathf.Abs(Cam.orthographicSize - size) < 1)
			Death_Cam_Status = 0;
		transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * 8);
		Cam.orthographicSize = Mathf.Lerp(Cam.orthographicSize, size, Time.deltaTime * 2);

		float shake = Cam_Shake_Boost ? 0.5f : 0;
		shake += Shake_Boost_Speed / 30f;
		Shake_Boost_Speed = Mathf.Lerp(Shake_Boost_Speed, 0, Time.deltaTime * 3);
		transform.position = transform.position + new Vector3(0, Mathf.Sin(Time.time * 50) * shake, 0);
	}
}
