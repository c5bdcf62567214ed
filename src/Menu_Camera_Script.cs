using UnityEngine;

/// <summary>
/// Moves the menu camera (on "Camera_Group") from one menu group to the next. Menu_UI_Script starts a move with
/// CameraMove_Setup; when the camera has reached the next menu and the old menu's buttons have shrunk (MenuStatus 3),
/// the next menu is told to grow (CamMoveFinished) and clicking is enabled again (CamMoveActualFinished).
/// </summary>
[System.Serializable]
public class Menu_Camera_Script : MonoBehaviour
{
	private float MoveTime = 1f;
	private Menu_UI_Script Menu_UI_Script_H;
	// Menu groups by menu number: 0 start a run, 1 main, 2 shop, 3 zone select, 4 chapter select.
	private Transform[] Menu_Groups_T;
	private Vector3 Cam_Offset;
	private Vector3 From_Pos;
	private Vector3 To_Pos;
	private float Move_StartTime;
	// 0 idle, 1 moving.
	private int Move_Status;

	public void Awake()
	{
		string[] groupNames = new string[] { "StartGameMenu", "MainMenu", "ShopMenu", "ZoneSelectMenu", "ChapterSelectMenu" };
		Menu_Groups_T = new Transform[groupNames.Length];
		for (int i = 0; i < groupNames.Length; i++)
			Menu_Groups_T[i] = GameObject.Find(groupNames[i]).transform;
		Cam_Offset = transform.position - Menu_Groups_T[1].position;
	}

	public void Start()
	{
		Menu_UI_Script_H = GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script)) as Menu_UI_Script;
	}

	public void CameraMove_Setup(int menu)
	{
		From_Pos = transform.position;
		To_Pos = Menu_Groups_T[menu].position + Cam_Offset;
		Move_StartTime = Time.time;
		Move_Status = 1;
	}

	public void Update()
	{
		if (Move_Status == 0)
			return;
		float t = Mathf.Clamp01((Time.time - Move_StartTime) / MoveTime);
		transform.position = Vector3.Lerp(From_Pos, To_Pos, t * t * (3f - 2f * t));
		if (t >= 1f && Menu_UI_Script.MenuStatus == 3)
		{
			Move_Status = 0;
			Menu_UI_Script_H.CamMoveFinished();
			Menu_UI_Script_H.CamMoveActualFinished();
		}
	}
}
