/*
 * Shows a localized praise label that pops in, holds, then shrinks away and destroys its own
 * object. Update steps through states: 0 resets the counters, 1 grows the scale along a sine
 * curve, 2 waits, 3 shrinks along one minus the sine, and 4 follows the Destroy request. All
 * timing is divided by InGame_Script.InGameTimeScale.
 */
using System;
using UnityEngine;

[Serializable]
public class Tut_NiceWork_Script : MonoBehaviour
{
    private int Current_State = 0;
    private float Curr_Lerp_Val = 0f;
    private float Curr_Lerp_ISin_Val = 0f;
    private float Scale_Time = 0f;
    public virtual void Start()
    {
        transform.localScale = new Vector3(0f,0f,0f);
        // Only language values 0, 1 and 2 set the text; any other value leaves the text mesh
        // unchanged.
        if(Localization.activeLanguage == 0)
        {
            ((TextMesh) transform.Find("Tut_NW_Text").GetComponent(typeof(TextMesh))).text = "Good Job";
        }
        else if(Localization.activeLanguage == 1)
        {
            ((TextMesh) transform.Find("Tut_NW_Text").GetComponent(typeof(TextMesh))).text = "Bon Travail";
        }
        else if(Localization.activeLanguage == 2)
        {
            ((TextMesh) transform.Find("Tut_NW_Text").GetComponent(typeof(TextMesh))).text = "Buen Trabajo";
        }
    }
    public virtual void Update()
    {
        if(Current_State == 0)
        {
            Scale_Time = 0f;
            Curr_Lerp_ISin_Val = 0f;
            Current_State = 1;
        }
        else if(Current_State == 1)
        {
            // At rate 4, the angle reaches the 1.54 limit, just short of the quarter turn where
            // sine peaks, after about 0.385 seconds when InGameTimeScale is 1.
            Curr_Lerp_ISin_Val += ((Time.deltaTime*4f)/InGame_Script.InGameTimeScale);
            Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
            transform.localScale = new Vector3(Curr_Lerp_Val,Curr_Lerp_Val,Curr_Lerp_Val);
            if(!(Curr_Lerp_ISin_Val <= 1.54f))
            {
                Scale_Time = 0f;
                // The sine of 1.54 is just under 1, so the scale is snapped to exactly 1.
                transform.localScale = new Vector3(1f,1f,1f);
                Current_State = 2;
            }
        }
        else if(Current_State == 2)
        {
            Scale_Time += (Time.deltaTime/InGame_Script.InGameTimeScale);
            if(!(Scale_Time <= 1.5f))
            {
                Scale_Time = 0f;
                Curr_Lerp_ISin_Val = 0f;
                Current_State = 3;
            }
        }
        else if(Current_State == 3)
        {
            // At rate 6, the shrink takes about 0.257 seconds when the time scale is 1.
            Curr_Lerp_ISin_Val += ((Time.deltaTime*6f)/InGame_Script.InGameTimeScale);
            Curr_Lerp_Val = 1 - Mathf.Sin(Curr_Lerp_ISin_Val);
            transform.localScale = new Vector3(Curr_Lerp_Val,Curr_Lerp_Val,Curr_Lerp_Val);
            if(!(Curr_Lerp_ISin_Val <= 1.54f))
            {
                Scale_Time = 0f;
                transform.localScale = new Vector3(0f,0f,0f);
                UnityEngine.Object.Destroy(gameObject);
                Current_State = 4;
            }
        }
    }
}
