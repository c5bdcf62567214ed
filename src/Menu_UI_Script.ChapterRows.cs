/*
 * Animates a vertical list of chapter rows in CS_Chapters_T. The chosen row expands, a shared
 * detail panel (CS_Buttons_T[7]) slides to it with its description and a play button texture, and
 * the rows below shift down to make room. Each call advances the animation by one frame, since
 * every step scales by Time.deltaTime, so CS_Select_item has to be called repeatedly until its
 * snap tests set list_reset. While list_reset is false and an earlier selection exists,
 * CS_Select_item passes the frame to CS_DeSelect_item, which collapses the earlier row first, and
 * only after that does the new row start to open. The two methods share CS_Selected,
 * CS_privious_Selected, list_reset, list_set, alpha_angle and move_to, while CS_reset sets rows 0
 * to CS_NumChapters - 1 to the collapsed layout in one step.
 */
using UnityEngine;
using System;

public partial class Menu_UI_Script:MonoBehaviour
{
	/// <summary>
	/// Runs one animation frame of opening the row at CS_Selected. The expanded layout puts Type at
	/// x 4 and Status at (26, 1.8) with scale 0.3, against x 16, (24, 0) and scale 0.6 when
	/// collapsed. When CS_privious_Selected equals CS_Selected, it closes the panel and clears both
	/// indices to -1 instead.
	/// </summary>
	private void  CS_Select_item ()
	{
		// A previous row that has not finished collapsing takes priority, so until
		// CS_DeSelect_item sets list_reset this frame only runs the collapse.
		if (!list_reset && CS_privious_Selected != -1) {
			CS_DeSelect_item ();
		} else {
			// Texture 0 of CS_Play_Button_tex is used when the index is below MissionsUnlocked and
			// texture 1 otherwise. With 3 unlocked, rows 0 to 2 get texture 0 and row 3 gets
			// texture 1.
			if (CS_Selected < Game_Controller_Script.MissionsUnlocked) {
				((Renderer)CS_Buttons_T [7].Find ("CS_OK/Button").GetComponent (typeof(Renderer))).material.mainTexture = CS_Play_Button_tex [0];
			} else {
				((Renderer)CS_Buttons_T [7].Find ("CS_OK/Button").GetComponent (typeof(Renderer))).material.mainTexture = CS_Play_Button_tex [1];
			}

			// Every row except the last has a successor that is pushed down to open space. The
			// last row takes the else branch, which never reads index CS_Selected + 1.
			if (CS_Selected < SC_List_end - 1) {
				if (CS_privious_Selected != CS_Selected) {
					
					// Lerp approaches move_to without ever reaching it, so the successor is
					// snapped once it is within 0.2 of move_to and alpha_angle has passed 90
					// degrees. Setting list_reset then marks the opening as done.
					if (CS_Chapters_T [CS_Selected + 1].localPosition.y - move_to < 0.2f && alpha_angle > 90) {
						list_set = true;
						list_reset = true;
						CS_Chapters_T [CS_Selected + 1].localPosition = new Vector3 (CS_Chapters_T [CS_Selected + 1].localPosition.x, move_to, CS_Chapters_T [CS_Selected + 1].localPosition.z);
					}
				
					// The panel follows the selected row's y on every frame, so it stays aligned
					// while the rows move.
					CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, CS_Chapters_T [CS_Selected].localPosition.y, CS_Buttons_T [7].localPosition.z);

					((CS_Buttons_T [7].Find ("Text").GetComponent ("TextMesh") as TextMesh)).text = Mission_List_Decs [CS_Selected];
					// Moves the successor a fraction Time.deltaTime * CS_Speed of its remaining
					// distance toward move_to. With CS_Speed 6 at 60 frames per second, that is 10
					// percent of the remaining distance per frame.
					CS_Chapters_T [CS_Selected + 1].localPosition = new Vector3 (CS_Chapters_T [CS_Selected + 1].localPosition.x, Mathf.Lerp (CS_Chapters_T [CS_Selected + 1].localPosition.y, move_to, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected + 1].localPosition.z);
					// alpha_angle climbs 400 degrees per second, so the cosine falls from 1 to 0
					// in 90 / 400 = 0.225 seconds. The fade below is applied only during that
					// quarter turn, while alpha_value is positive.
					alpha_angle += Time.deltaTime * 400;
					alpha_value = Mathf.Cos (alpha_angle * Mathf.Deg2Rad);
					// Fades the panel background in as 1 - cos and clears the row's own background
					// to transparent. At 60 degrees the cosine is 0.5, so the panel colour and
					// alpha are at half.
					if (alpha_value > 0) {
						((Renderer)(CS_Buttons_T [7].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (1 - alpha_value, 1 - alpha_value, 1 - alpha_value, 1 - alpha_value));
						((Renderer)(CS_Chapters_T [CS_Selected].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (0, 0, 0, 0));
					}

					// Status and Type ease toward the expanded layout. These targets match the
					// values the last-row branch snaps to.
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.x, 26, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.y, CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.z); 
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.x, Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.y, 1.8f, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.z);
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.x, 0.3f, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.y, CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.z); 
					// Copies the eased x scale into y so Status scales uniformly; z keeps its
					// value.
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale = new Vector3 (CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.z); 
					CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.x, 4, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.y, CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.z);

		
					// Restacks each row from CS_Selected + 2 to the list end one CS_item_gap below
					// its predecessor, so the tail follows the moving successor. This has to run
					// after the successor has moved in this frame.
					for (int i = CS_Selected + 2; i < SC_List_end; i++) {
						CS_Chapters_T [i].localPosition = new Vector3 (CS_Chapters_T [i].localPosition.x, CS_Chapters_T [i - 1].localPosition.y - CS_item_gap, CS_Chapters_T [i].localPosition.z); 
					}
				} else {
					// Choosing the open row again clears the selection and parks the panel at y
					// 1000, with list_set and list_reset raised.
					CS_Selected = -1;
					CS_privious_Selected = -1;
					list_set = true;
					list_reset = true;
					CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, 1000, CS_Buttons_T [7].localPosition.z);
				}
			} else {
				// The last row has no successor to move, so this branch only places the panel,
				// sets the text and expands the row's own children.
				if (CS_privious_Selected != CS_Selected) {
					CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, CS_Chapters_T [CS_Selected].localPosition.y, CS_Buttons_T [7].localPosition.z);
					((CS_Buttons_T [7].Find ("Text").GetComponent ("TextMesh") as TextMesh)).text = Mission_List_Decs [CS_Selected];
				
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.x, 26, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.y, CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.z); 
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.x, Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.y, 1.8f, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.z);
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.x, 0.3f, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.y, CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.z); 
					CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale = new Vector3 (CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale.z);
					CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.x, 4, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.y, CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.z);

					// Uses the same timing as the other branch. Here alpha_angle is also the
					// second half of the snap test below, so the snap cannot happen before 0.225
					// seconds have passed.
					alpha_angle += Time.deltaTime * 400;
					alpha_value = Mathf.Cos (alpha_angle * Mathf.Deg2Rad);
					if (alpha_value > 0) {
						((Renderer)(CS_Buttons_T [7].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (1 - alpha_value, 1 - alpha_value, 1 - alpha_value, 1 - alpha_value));
						((Renderer)(CS_Chapters_T [CS_Selected].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (0, 0, 0, 0));
					}

					// With no successor to watch, the opening counts as finished once Type has
					// reached x 5 or less and the fade has passed 90 degrees. The children are
					// then set to exact values and alpha_angle is zeroed for the next fade.
					if (CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.x <= 5 && alpha_angle > 90) {
						CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition = new Vector3 (4, CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.y, CS_Chapters_T [CS_Selected].Find ("Type").transform.localPosition.z);
						CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition = new Vector3 (26, CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.y, CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.z);
						CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.x, 1.8f, CS_Chapters_T [CS_Selected].Find ("Status").transform.localPosition.z); 
						CS_Chapters_T [CS_Selected].Find ("Status").transform.localScale = new Vector3 (0.3f, 0.3f, 1);
						list_set = true;
						list_reset = true;
						alpha_angle = 0;
					}
				
				} else {
					// Clears the selection the same way as for a row that has a successor.
					CS_Selected = -1;
					CS_privious_Selected = -1;
					list_set = true;
					list_reset = true;
					CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, 1000, CS_Buttons_T [7].localPosition.z);
				}
			}
		}
	}

	/// <summary>
	/// Runs one frame of collapsing the row at CS_privious_Selected and pulling its successor back
	/// up to one CS_item_gap below it. It sets list_reset when the collapse is done, which lets
	/// CS_Select_item start opening CS_Selected on the next call.
	/// </summary>
	private void  CS_DeSelect_item ()
	{
		// The panel is parked at y 1000 on every frame while the collapse runs.
		CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, 1000, CS_Buttons_T [7].localPosition.z);
		// Pins the row at SC_List_start to y 0 on every call.
		CS_Chapters_T [SC_List_start].localPosition = new Vector3 (CS_Chapters_T [SC_List_start].localPosition.x, 0, CS_Chapters_T [SC_List_start].localPosition.z);
		// The last row and index 25 take this branch, which never reads CS_privious_Selected + 1
		// and ends on its own snap test.
		if (CS_privious_Selected == (SC_List_end - 1) || CS_privious_Selected == 25) {
			// The row background's alpha is 1 - cos, rising back toward full as alpha_angle nears
			// 90 degrees. Unlike the other collapse branch, this update is not limited to a
			// positive cosine.
			alpha_angle += Time.deltaTime * 400;
			alpha_value = Mathf.Cos (alpha_angle * Mathf.Deg2Rad);
			((Renderer)(CS_Chapters_T [CS_privious_Selected].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 1 - alpha_value));
		
			// Status and Type ease back toward the collapsed layout: Status at (24, 0) with scale
			// 0.6, and Type at x 16.
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.x, 24, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.y, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.z); 
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.x, Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.y, 0, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.z);
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.x, 0.6f, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.y, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.z); 
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale = new Vector3 (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.z); 
			CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.x, 16, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.y, CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.z);
			// Snaps to the collapsed layout only once Type is within one unit of 16 and the cosine
			// has gone negative, that is after alpha_angle passes 90 degrees; only then is
			// list_reset set, alpha_angle zeroed for the new choice's fade and selection handling
			// resumed.
			if (CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.x >= 15 && alpha_value < 0) {
				CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition = new Vector3 (16, CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.y, CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.z);
				CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition = new Vector3 (24, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.y, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.z);
				CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.x, 0, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.z); 
				CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale = new Vector3 (0.6f, 0.6f, 1);
				((Renderer)(CS_Chapters_T [CS_privious_Selected].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 1));
				list_reset = true;
				alpha_angle = 0;
			}
		} else if (CS_Chapters_T [CS_privious_Selected].localPosition.y - CS_Chapters_T [CS_privious_Selected + 1].localPosition.y < 12.2f) {
			// Reached when the previous row and its successor are less than 12.2 units apart,
			// which ends the collapse. list_reset lets selection resume, and alpha_angle restarts
			// for the new row's fade.
			list_reset = true;
			alpha_angle = 0;
			// When a different row was chosen, the panel jumps to it now, and its play texture is
			// set by the same MissionsUnlocked rule as in CS_Select_item.
			if (CS_privious_Selected != CS_Selected) {
				CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, CS_Chapters_T [CS_Selected].localPosition.y, CS_Buttons_T [7].localPosition.z);
				if (CS_Selected < Game_Controller_Script.MissionsUnlocked) {
					((Renderer)CS_Buttons_T [7].Find ("CS_OK/Button").GetComponent (typeof(Renderer))).material.mainTexture = CS_Play_Button_tex [0];
				} else {
					((Renderer)CS_Buttons_T [7].Find ("CS_OK/Button").GetComponent (typeof(Renderer))).material.mainTexture = CS_Play_Button_tex [1];
				}
				
			}
			
			if (CS_Selected < SC_List_end - 1) {
				// Sets the target for the new row's successor at half a gap below its current
				// spot. With a gap of 10 and the successor at y -30, move_to is -35, so the opened
				// row gets 15 units of room.
				move_to = CS_Chapters_T [CS_Selected + 1].localPosition.y - CS_item_gap / 2;
			}
			((Renderer)(CS_Buttons_T [7].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 0));
			// Snaps the previous row's successor to exactly one gap below it, because the lerp in
			// the else branch only approaches that spot.
			CS_Chapters_T [CS_privious_Selected + 1].localPosition = new Vector3 (CS_Chapters_T [CS_privious_Selected + 1].localPosition.x, CS_Chapters_T [CS_privious_Selected].localPosition.y - CS_item_gap, CS_Chapters_T [CS_privious_Selected + 1].localPosition.z);
		} else {
			// While the collapse is still running, the successor eases toward one gap below the
			// previous row.
			CS_Chapters_T [CS_privious_Selected + 1].localPosition = new Vector3 (CS_Chapters_T [CS_privious_Selected + 1].localPosition.x, Mathf.Lerp (CS_Chapters_T [CS_privious_Selected + 1].localPosition.y, CS_Chapters_T [CS_privious_Selected].localPosition.y - CS_item_gap, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected + 1].localPosition.z);
			alpha_angle += Time.deltaTime * 400;
			alpha_value = Mathf.Cos (alpha_angle * Mathf.Deg2Rad);
			// The background is updated only while the cosine is positive, which is the first
			// 0.225 seconds. After that, its alpha stays where the last update left it.
			if (alpha_value > 0)
				((Renderer)(CS_Chapters_T [CS_privious_Selected].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 1 - alpha_value));
		
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.x, 24, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.y, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.z); 
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.x, Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.y, 0, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localPosition.z);
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.x, 0.6f, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.y, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.z);
			CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale = new Vector3 (CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.x, CS_Chapters_T [CS_privious_Selected].Find ("Status").transform.localScale.z); 
			CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition = new Vector3 (Mathf.Lerp (CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.x, 16, Time.deltaTime * CS_Speed), CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.y, CS_Chapters_T [CS_privious_Selected].Find ("Type").transform.localPosition.z);

			// Rows after the successor follow it at one gap each, so the whole tail closes up.
			for (int i = CS_privious_Selected + 2; i < SC_List_end; i++) {
				CS_Chapters_T [i].localPosition = new Vector3 (CS_Chapters_T [i].localPosition.x, CS_Chapters_T [i - 1].localPosition.y - CS_item_gap, CS_Chapters_T [i].localPosition.z); 
			}
		}
	}
		
	/// <summary>
	/// Puts the list straight into the collapsed layout with no animation. The panel is hidden and
	/// made transparent, and each row's Type, Status and background get the collapsed values. Rows
	/// 1 to CS_NumChapters - 1 are stacked one CS_item_gap apart below row 0, whose own y is left
	/// unchanged. The selection indices and list flags are not changed here.
	/// </summary>
	void  CS_reset ()
	{
		((Renderer)(CS_Buttons_T [7].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 0));
		CS_Buttons_T [7].localPosition = new Vector3 (CS_Buttons_T [7].localPosition.x, 1000, CS_Buttons_T [7].localPosition.z);

		CS_Chapters_T [0].Find ("Type").transform.localPosition = new Vector3 (16, CS_Chapters_T [0].Find ("Type").transform.localPosition.y, CS_Chapters_T [0].Find ("Type").transform.localPosition.z);
		CS_Chapters_T [0].Find ("Status").transform.localPosition = new Vector3 (24, CS_Chapters_T [0].Find ("Status").transform.localPosition.y, CS_Chapters_T [0].Find ("Status").transform.localPosition.z);
		CS_Chapters_T [0].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [0].Find ("Status").transform.localPosition.x, 0, CS_Chapters_T [0].Find ("Status").transform.localPosition.z);
		CS_Chapters_T [0].Find ("Status").transform.localScale = new Vector3 (0.6f, 0.6f, 1);
		((Renderer)(CS_Chapters_T [0].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 1));
		
		CS_Buttons_T [10].localPosition = new Vector3 (CS_Buttons_T [10].localPosition.x, 0, CS_Buttons_T [10].localPosition.z);


		// Each row is placed from its predecessor's newly set y, so the loop has to run in
		// ascending order. With a gap of 10 and row 0 at y 0, row 3 lands at y -30.
		for (int i = 1; i < CS_NumChapters; i++) {
			CS_Chapters_T [i].localPosition = new Vector3 (CS_Chapters_T [i].localPosition.x, CS_Chapters_T [i - 1].localPosition.y - CS_item_gap, CS_Chapters_T [i].localPosition.z); 
			((Renderer)(CS_Chapters_T [i].Find ("BG")).transform.GetComponent (typeof(Renderer))).material.SetColor ("_Color", new Color (255, 255, 255, 1));
			CS_Chapters_T [i].Find ("Type").transform.localPosition = new Vector3 (16, CS_Chapters_T [i].Find ("Type").transform.localPosition.y, CS_Chapters_T [i].Find ("Type").transform.localPosition.z);
			CS_Chapters_T [i].Find ("Status").transform.localPosition = new Vector3 (24, CS_Chapters_T [i].Find ("Status").transform.localPosition.y, CS_Chapters_T [i].Find ("Status").transform.localPosition.z);
			CS_Chapters_T [i].Find ("Status").transform.localPosition = new Vector3 (CS_Chapters_T [i].Find ("Status").transform.localPosition.x, 0, CS_Chapters_T [i].Find ("Status").transform.localPosition.z);
			CS_Chapters_T [i].Find ("Status").transform.localScale = new Vector3 (0.6f, 0.6f, 1);
		}
	}
}
