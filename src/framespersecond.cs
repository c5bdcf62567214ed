using UnityEngine;

/// <summary>
/// Debug frame rate on "Debug_Info", written into its GUIText twice a second. Controller_Script
/// turns it on with the f key in the editor.
/// </summary>
[System.Serializable]
public class framespersecond : MonoBehaviour
{
	private int Frames;
	private float Real_Time;
	private GUIText FPS_Text;

	public virtual void Start()
	{
		FPS_Text = GetComponent(typeof(GUIText)) as GUIText;
	}

	public virtual void Update()
	{
		Frames++;
		// Frames are counted against real time, so slow motion does not change the rate.
		if (Time.timeScale > 0)
			Real_Time += Time.deltaTime / Time.timeScale;
		if (Real_Time < 0.5f)
			return;
		FPS_Text.text = "FPS " + Mathf.RoundToInt(Frames / Real_Time);
		Frames = 0;
		Real_Time = 0;
	}
}
