/*
 * Tilts the shop camera rig around a resting rotation of (16, -15, 0), following device tilt or,
 * in the editor, the mouse position, and eases toward it each frame. Start sets the camera's field
 * of view once for narrow screens.
 */
using UnityEngine;

[System.Serializable]
public class InGame_Shop_Camera_Script : MonoBehaviour
{
	private Vector3 Previous_Rot;
	public float shopFovInt = 29.0f;

	public virtual void Start()
	{
		Previous_Rot = new Vector3(16, -15, 0);
		
		shopFovInt = 29.0f;
		
		SetScreenResolution();
	}

	public virtual void SetScreenResolution()
	{
		float W = Screen.width;
		float H = Screen.height;
		
		// A 4:3 screen (1.333) gives T = (0.889 - 1) * 4 = -0.444, so the field of view becomes 29
		// + 2.2 = 31.2; ratios of 1.43 or more keep the scene value.
		float T = ((W / H) / 1.5f);
		T -= 1;
		
		T *= 4;
		
		if(!((W / H) >= 1.43f))
			((Camera) transform.Find("Main Camera").GetComponent(typeof(Camera))).fieldOfView = shopFovInt - T * 5;
	}

	public virtual void Update()
	{
		SetCameraRotation();
	}

	public virtual void SetCameraRotation()
	{
		float PosX = 0, PosY = 0;
		float Mult = 1.0f;

		if(Screen.orientation == ScreenOrientation.LandscapeLeft)
			Mult = -1.0f;
		else
			Mult = 1.0f;
		
		if(Application.isEditor)
		{
			PosX = (Input.mousePosition.x - Screen.width / 2.000f) / (Screen.width / 2.000f);
			PosY = (Input.mousePosition.y - Screen.height / 2.000f) / (Screen.height / 2.000f);
		}
		else
		{
			// Mult flips the x tilt when the screen is in LandscapeLeft.
			PosX = Mult * Input.acceleration.x * 5;
			PosY = Input.acceleration.y * 5;
		}

		PosX *= 2.5f;
		
		PosY = Mathf.Clamp(PosY, -0.2f, 0.2f);
		PosY = 0;
		PosX = Mathf.Clamp(PosX, -1.5f, 1.5f);
		
		// At 60 fps the step covers about 3.3 percent of the remaining gap each frame.
		transform.localEulerAngles = Vector3.Lerp(Previous_Rot, new Vector3(16, -15, 0) + new Vector3(PosY * 1, PosX * 3, 0), Time.deltaTime * 2);
		
		Previous_Rot = transform.localEulerAngles;
		
		// localEulerAngles returns 0 to 360, so angles are unwrapped to -180 to 180 to keep the
		// next Lerp from -15 from swinging round through 345.
		if(Previous_Rot.x > 180)
			Previous_Rot.x -= 360;

		if(Previous_Rot.y > 180)
			Previous_Rot.y -= 360;
	}
}
