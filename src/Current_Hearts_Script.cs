/*
 * Shows Game_Controller_Script.HeartsLeft as a HUD heart counter and animates it to the value in
 * HeartsUpdate whenever the static ChangeIt flag is raised. Start parents the object under
 * HUD_Main_Group and shows sprite frame 35. Update polls the two static flags every frame.
 * updateHearts is a state machine that grows the icon, plays sprite frames 35 to 62, swaps in the
 * new count, and shrinks the icon back. It then waits two seconds and sets DestroyIt, so the next
 * Update removes the object.
 */
using System;
using UnityEngine;

[Serializable]
public class Current_Hearts_Script : MonoBehaviour
{
	[NonSerialized]
	public static bool DestroyIt;
	[NonSerialized]
	public static bool ChangeIt;
	private Material Heart_Charge_mat;
	private TextMesh Current_Hearts_Text;
	/// <summary>
	/// Kept as a float so it can advance by fractions each frame; it is truncated to an int when
	/// drawn.
	/// </summary>
	private float heartFrame = 35f;
	private float Curr_Lerp_ISin_Val;
	private float Curr_Lerp_Val;
	private float moveTime;
	/// <summary>
	/// The states are 0 start, 1 grow, 2 sprite run, 3 shrink and 4 wait; -1 matches no branch, so
	/// the object stays idle.
	/// </summary>
	private int HeartStatus;
	
	public virtual void Start()
	{
		Heart_Charge_mat = 
			((Renderer)transform.Find("Current_Hearts_Icon").GetComponent(typeof(Renderer))).material;
		Current_Hearts_Text = 
			(TextMesh)transform.Find("Current_Hearts").GetComponent(typeof(TextMesh));
		Current_Hearts_Text.text = string.Empty + 
			Game_Controller_Script.HeartsLeft;
		SetFrameInSpriteSheet(8, 8, 35, Heart_Charge_mat);
		transform.parent = GameObject.Find("HUD_Main_Group").transform;
		transform.localPosition = new Vector3(-85f, 30f, -25f);
		transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		transform.localScale = new Vector3(3f, 3f, 1f);
	}
	
	public virtual void Update()
	{
		if (DestroyIt)
		{
			// Clearing ChangeIt here stops the check below from calling updateHearts on the object
			// being destroyed.
			ChangeIt = false;
			DestroyIt = false;
			Vector3 localPosition = this.transform.localPosition;
			localPosition.y = 1000f;
			this.transform.localPosition = localPosition;
			UnityEngine.Object.Destroy(this.gameObject);
		}
		if (ChangeIt)
		{
			updateHearts();
		}
	}
	
	private void SetFrameInSpriteSheet(int numberOfFramesX, int numberOfFramesY, 
		int FrameNumber, Material Input_Mat)
	{
		float frameWidth = 1f / numberOfFramesX;
		float frameHeight = 1f / numberOfFramesY;
		// Frames count from 1, left to right, starting at the top row. For example, frame 35 on an
		// 8x8 sheet gives x = 2/8 = 0.25 and offsetY = 4*0.125 + 0.125 = 0.625, so y = 0.375.
		float offsetX = (FrameNumber - 1) % numberOfFramesX * frameWidth;
		float offsetY = Mathf.Floor((FrameNumber - 1) / numberOfFramesX) * frameHeight + frameHeight;
		Input_Mat.mainTextureScale = new Vector2(frameWidth, frameHeight);
		Vector2 mainTextureOffset = Input_Mat.mainTextureOffset;
		mainTextureOffset.x = offsetX;
		Input_Mat.mainTextureOffset = mainTextureOffset;
		mainTextureOffset = Input_Mat.mainTextureOffset;
		mainTextureOffset.y = 1f - offsetY;
		Input_Mat.mainTextureOffset = mainTextureOffset;
	}
	
	private void updateHearts()
	{
		int heartsUpdate = Game_Controller_Script.HeartsUpdate;
		Transform icon = this.transform.Find("Current_Hearts_Icon");
		if (HeartStatus == 0)
		{
			Curr_Lerp_ISin_Val = 0f;
			moveTime = Time.time;
			HeartStatus = 1;
		}
		else if (HeartStatus == 1)
		{
			// The phase runs at twice real time, so it passes 1.3 after about 0.65 s. Lerping from
			// the current scale each frame eases the icon toward 1.3.
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * 2f;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Vector3 localScale = icon.localScale;
			localScale.x = Mathf.Lerp(icon.localScale.x, 1.3f, Curr_Lerp_Val);
			icon.localScale = localScale;
			Vector3 localScale2 = icon.localScale;
			localScale2.y = icon.localScale.x;
			icon.localScale = localScale2;
			if (Curr_Lerp_ISin_Val > 1.3f)
			{
				HeartStatus = 2;
				Curr_Lerp_ISin_Val = 0f;
				moveTime = Time.time;
				heartFrame = 35f;
			}
		}
		else if (HeartStatus == 2)
		{
			SetFrameInSpriteSheet(8, 8, (int)heartFrame, Heart_Charge_mat);
			heartFrame += Time.deltaTime * 14f;
			if (heartFrame >= 63f)
			{
				Current_Hearts_Text.text = string.Empty + heartsUpdate;
				heartFrame = 35f;
				SetFrameInSpriteSheet(8, 8, (int)heartFrame, Heart_Charge_mat);
				Curr_Lerp_ISin_Val = 0f;
				moveTime = Time.time;
				HeartStatus = 3;
			}
		}
		else if (HeartStatus == 3)
		{
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * 2f;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Vector3 localScale3 = icon.localScale;
			localScale3.x = Mathf.Lerp(icon.localScale.x, 1f, Curr_Lerp_Val);
			icon.localScale = localScale3;
			Vector3 localScale4 = icon.localScale;
			localScale4.y = icon.localScale.x;
			icon.localScale = localScale4;
			SetFrameInSpriteSheet(8, 8, 64, Heart_Charge_mat);
			// 1.54 lies just under pi/2, where the sine is close to 1, so the shrink ends after
			// about 0.77 s.
			if (Curr_Lerp_ISin_Val > 1.54f)
			{
				icon.localScale = new Vector3(1f, 1f, 1f);
				HeartStatus = 4;
				Curr_Lerp_ISin_Val = 0f;
				moveTime = Time.time;
				// The counter text already changed in state 2, but HeartsLeft is only written once
				// the shrink finishes.
				Game_Controller_Script.HeartsLeft = heartsUpdate;
			}
		}
		else if (HeartStatus == 4)
		{
			if (!(Time.time - moveTime < 2f))
			{
				ChangeIt = false;
				DestroyIt = true;
				HeartStatus = -1;
			}
		}
		Game_Controller_Script.HeartsUpdate = heartsUpdate;
	}
	
	public Current_Hearts_Script()
	{
	}
}
