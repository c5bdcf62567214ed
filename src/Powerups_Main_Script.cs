/*
 * Runs the three timed orb power-ups (index 0 Destroyer, 1 Magnetism, 2 God) along with coin and
 * plain power-up pickups, exposing their effects through static fields that other scripts read.
 * Start resets those statics, looks up per-orb durations and strengths from the current orb
 * levels, and finds the HUD icons and ball effects. PU_Collected starts a power-up. Each unpaused
 * Update slides the HUD icons, warns during the last four seconds, and calls Deactivate_PU once
 * time runs out. A small state machine drives the trail glow, with 1 to 3 on activation and 4 back
 * to 0 on expiry.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class Powerups_Main_Script : MonoBehaviour {

    /// <summary>
    /// Default pull radius, restored when Magnetism ends.
    /// </summary>
    [System.NonSerialized]
    static public float Orb_Magnetism_Radius = 100.0f;
    [System.NonSerialized]
    static public int Currency_Units;

    /// <summary>
    /// Set to 150 by the Destroyer orb, and to 410 or 400 through Activate_Destroyer, with 0
    /// meaning no destruction.
    /// </summary>
    [System.NonSerialized]
    static public float Destroy_Radius;
    [System.NonSerialized]
    static public int Destroy_What;

    /// <summary>
    /// The four per-power-up arrays are indexed 0 to 2 in the same order as the HUD transforms
    /// below.
    /// </summary>
    float[] PU_StartTimes = new float[3];
    bool[] PU_Active = new bool[3];
    float[] PU_TotalTimes = new float[3];
    float[] PU_Attribs = new float[3];

    Transform Destroyer_T;
    Transform Magnetism_T;
    Transform God_T;
    /// <summary>
    /// True while that orb is active, which slides its HUD icon in to x 145 instead of 190.
    /// </summary>
    bool[] OrbsPosFlags = new bool[3];

    /// <summary>
    /// Flat tables of five levels times three orbs, filled in Start and read at level*3 + index.
    /// </summary>
    float[] OrbsTimes = new float[15];
    float[] OrbsAttribs = new float[15];

    Score_and_Shaska_Displayer Score_and_Shaska_Displayer_H;
    Ach_Script Ach_Script_H;
    Transform Ball_Glow_T;
    LensFlare Ball_Flare;
    Transform Ball_Flare_T;
    Color[] Ball_Glow_Colors = new Color[4];
    Transform Nito_Trail_Group_T;

    SoundManager_Script SM_Script_H;
    /// <summary>
    /// Makes the expiry warning play once per activation; Deactivate_PU clears it.
    /// </summary>
    bool PU_WarningSound_Played;

    Transform Glow1;
    Transform Glow2;
    float glowPhase;
    int PowerUp_Visual_State;
    float Lerp_ISin_Val;
    float Lerp_Val;
    float moveTime;

    public void Start() {
        SM_Script_H = GameObject.Find("Sound_Manager").GetComponent<SoundManager_Script>();
        // Ach_Script_H is only assigned here, so every later use is guarded by the same
        // LoadedFromMenu check.
        if (InGame_Script.LoadedFromMenu) Ach_Script_H = GameObject.Find("Controller").GetComponent<Ach_Script>();
        // Statics persist between scene loads, so they are reset on each start.
        Orb_Magnetism_Radius = 100.0f;
        Currency_Units = 0;
        Destroy_Radius = 0;
        Destroy_What = 0;

        for (int i = 0; i < 3; i++) PU_Active[i] = false;

        OrbsTimes = new float[] { 10.0f, 10.0f, 8.0f, 13.0f, 10.0f, 10.0f, 13.0f, 13.0f, 10.0f, 16.0f, 13.0f, 12.0f, 16.0f, 16.0f, 14.0f };
        OrbsAttribs = new float[]{ 2.0f, 625.0f, 1.0f, 2.0f, 1225.0f, 1.0f, 3.0f, 1225.0f, 1.5f, 3.0f, 3600.0f, 1.5f, 5.0f, 3600.0f, 1.5f };
        SetOrbsTimeAndAttribs();

        OrbsPosFlags = new bool[]{ false, false, false };
        Ball_Glow_Colors[0] = new Color(0.0f, 0.28f, 0.75f, 1.0f);
		Ball_Glow_Colors[1] = new Color(1.0f, 0.0f, 0.0f, 1.0f);
		Ball_Glow_Colors[2] = new Color(0.46f, 0.0f, 1.0f, 1.0f);
		Ball_Glow_Colors[3] = new Color(0.2f, 0.2f, 0.2f, 1.0f);

        Destroyer_T = GameObject.Find("HUD_Destroyer").transform;
        Magnetism_T = GameObject.Find("HUD_Magnetism").transform;
        God_T = GameObject.Find("HUD_God").transform;
        SetInitialOrbsPos();

        Score_and_Shaska_Displayer_H = GameObject.Find("Ball").GetComponent<Score_and_Shaska_Displayer>();

        // Both transforms come from the same object, so the glow scale and the flare act on one
        // ball child.
        Ball_Glow_T = GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/Ball_Glow").transform;
        Ball_Flare_T = GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/Ball_Glow").transform;
        Ball_Flare = Ball_Flare_T.GetComponent<LensFlare>();
        Ball_Flare.brightness = 0;

        Nito_Trail_Group_T = GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/Nito_Trail_Group").transform;

        Glow1 = Nito_Trail_Group_T.Find("Glow1");
        Glow2 = Nito_Trail_Group_T.Find("Glow2");
    }

    public void Update() {
        if (InGame_Script.GamePaused == true) return;
        UpdateOrbsPos();
        // Expiry is tested before the effects are undone, so a power-up still blinks on its final
        // frame.
        for (int i = 0; i < 3; i++) {  // desativar power-ups
            if (PU_Active[i] == true) {
                if (i == 2) {
                    // While God is active the pit covers are pinned at z 0 every frame, which
                    // undoes any Activate_God_Mode(false) call made during it.
                    Vector3 pitPos = InGame_Script.Pit_Covers_Group.transform.localPosition;
                    pitPos.z = 0;
                    InGame_Script.Pit_Covers_Group.transform.localPosition = pitPos;
                }
                // With a 10 s duration, blinking runs from 6 s until the deactivation at 10 s.
                if (Time.time - PU_StartTimes[i] >= PU_TotalTimes[i] - 4) BlinkPUVisual(i);  // blink em todos
                if (Time.time - PU_StartTimes[i] >= PU_TotalTimes[i]) Deactivate_PU(i);       
            }
        }
        if (PowerUp_Visual_State != 0) PowerUp_Visual();
    }

    public void PowerUp_Visual() {
        float lowScale = 0f;
        float highScale = 0.6f;
        // States advance 1 to 2 to 3, while 4 is set by Deactivate_PU and returns to 0 (idle,
        // which Update skips).
        if (PowerUp_Visual_State == 1) { // starting state
            moveTime = Time.time;
            Lerp_ISin_Val = 0;
            PowerUp_Visual_State = 2;
            (Glow1.GetComponent("Renderer") as Renderer).enabled = true;
            (Glow2.GetComponent("Renderer") as Renderer).enabled = true;
        }
        else if (PowerUp_Visual_State == 2) { // first pulse
            // Sin of 6 times the elapsed time reaches 1.54 after about 0.257 s, just before its
            // peak at pi/2. The glows therefore shrink from scale 10 to nearly 0 and then hand
            // over to the looping state.
            Lerp_ISin_Val = (Time.time - moveTime) * 6;
            Lerp_Val = Mathf.Sin(Lerp_ISin_Val);
            Glow1.localScale = Vector3.Lerp(new Vector3(10.0f, 10.0f, 0.0f), new Vector3(lowScale, lowScale, 1.0f), Lerp_Val);
            Glow2.localScale = Vector3.Lerp(new Vector3(10.0f, 10.0f, 0.0f), new Vector3(lowScale, lowScale, 1.0f), Lerp_Val);
            if (Lerp_ISin_Val > 1.54f) {
                PowerUp_Visual_State = 3;
            }
        }
        else if (PowerUp_Visual_State == 3) { // activated state
            // At 0.5 per second the phase takes 2 s per cycle, and Glow2 runs half a cycle behind,
            // so one glow grows while the other restarts.
            glowPhase += Time.deltaTime * 0.5f;
            Glow1.localScale = Vector3.Lerp(new Vector3(lowScale, lowScale, 0.0f), new Vector3(highScale, highScale, 1.0f), Mathf.Repeat(glowPhase, 1.0f));
            Glow2.localScale = Vector3.Lerp(new Vector3(lowScale, lowScale, 0.0f), new Vector3(highScale, highScale, 1.0f), Mathf.Repeat(glowPhase + 0.5f, 1.0f));
        }
        else if (PowerUp_Visual_State == 4) { // disable
            (Glow1.GetComponent("Renderer") as Renderer).enabled = false;
            (Glow2.GetComponent("Renderer") as Renderer).enabled = false;
            PowerUp_Visual_State = 0;
        }
    }

    public void PU_Collected(int index) {
        // Index 4 is a power-up pickup scored as 5 and starts no timed effect; index 3 is a coin.
        if (index == 4) {
            SM_Script_H.PlaySound(Sounds_List.Powerups);
            Score_and_Shaska_Displayer_H.Orb_Collected(5); // powerup
            return;
        }
        if (index == 3) {
            SM_Script_H.PlaySound(Sounds_List.Coins);
            Score_and_Shaska_Displayer_H.Orb_Collected(index);
            return;
        }
        SM_Script_H.PlaySound(Sounds_List.Powerups);
        Score_and_Shaska_Displayer_H.Orb_Collected(index);
        // Setting the start time before Activate_PU means collecting an active orb again restarts
        // its full duration.
        PU_StartTimes[index] = Time.time;
        Activate_PU(index);
    }

    void Activate_PU(int index) {
        // The flag, flare, loop sound and glow are shared by all three orbs, so ending any one of
        // them resets them all.
        Elements_Generator_Script.SomeOrbActivated = true;
        OrbsPosFlags[index] = true;
        PU_Active[index] = true;
        Ball_Flare.brightness = 3.0f;
        SM_Script_H.PlaySound(Sounds_List.PowerupLoop);
        PowerUp_Visual_State = 1;
        if (index == 0) {
            FlurryCommon.logEvent("Destroyer Orb collected", false);
            Destroy_Radius = 150.0f;
            // Destroyer strength comes from the level table, for example 1, 1.5 or 1.5 at levels
            // 1, 3 and 5.
            Destroy_What = (int)PU_Attribs[index];
            // Colour slots 1 to 3 belong to orbs 0 to 2, and slot 0 is the neutral colour
            // BlinkPUVisual fades to.
            Ball_Flare.color = Ball_Glow_Colors[index + 1];
            if (InGame_Script.LoadedFromMenu) Ach_Script_H.PU_Collected(index);
        }
        else if (index == 1) {
            FlurryCommon.logEvent("Magnetism Orb collected", false);
            Orb_Magnetism_Radius = PU_Attribs[index];
            Ball_Flare.color = Ball_Glow_Colors[index + 1];
        }
        else if (index == 2) {
            FlurryCommon.logEvent("God Orb collected", false);
            Vector3 pitPos = InGame_Script.Pit_Covers_Group.transform.localPosition;
            pitPos.z = 0;
            InGame_Script.Pit_Covers_Group.transform.localPosition = pitPos;
            InGame_Script.GodMode = true;
            Controller_Script.GodFactor = PU_Attribs[index];
            Ball_Flare.color = Ball_Glow_Colors[index + 1];
            if (InGame_Script.LoadedFromMenu) Ach_Script_H.PU_Collected(index);
        }
    }

    public void Activate_Destroyer(bool state) {
        if (state) {
            // Radius 150 means the Destroyer orb is running, so 410 marks the combined case.
            // Turning off from 410 then restores the orb's 150 and table strength, and turning off
            // from 400 clears everything.
            if (Destroy_Radius == 150) Destroy_Radius = 410.0f; else Destroy_Radius = 400.0f;
            Destroy_What = 5;
        }
        else {
            if (Destroy_Radius == 410) {
                Destroy_What = (int)PU_Attribs[0];
                Destroy_Radius = 150.0f;
            }
            else {
                Destroy_Radius = 0;
                Destroy_What = 0;
            }
        }
    }

    public void Activate_God_Mode(bool state) {
        Vector3 pitPos = InGame_Script.Pit_Covers_Group.transform.localPosition;
        if (state) pitPos.z = 0;
        else pitPos.z = 10000.0f;
        InGame_Script.Pit_Covers_Group.transform.localPosition = pitPos;
        InGame_Script.GodMode = state;
    }

    void Deactivate_PU(int index) {
        SM_Script_H.StopSound(Sounds_List.PowerupLoop);
        SM_Script_H.StopSound(Sounds_List.PowerupsWarning);
        PU_WarningSound_Played = false;
        Elements_Generator_Script.SomeOrbActivated = false;
        OrbsPosFlags[index] = false;
        PU_Active[index] = false;
        Ball_Flare.brightness = 0;
        PowerUp_Visual_State = 4;
        // Brings the HUD back to y 0, since blinking may have left it hidden at 10000.
        Destroyer_T.parent.localPosition = new Vector3(Destroyer_T.parent.localPosition.x, 0, Destroyer_T.parent.localPosition.z);
        if (index == 0) {
            Destroy_Radius = 0;
            Destroy_What = 0;
        }
        else if (index == 1) Orb_Magnetism_Radius = 100.0f;
        else if (index == 2) {
            Vector3 pitPos = InGame_Script.Pit_Covers_Group.transform.localPosition;
            pitPos.z = 10000.0f;
            InGame_Script.Pit_Covers_Group.transform.localPosition = pitPos;
            InGame_Script.GodMode = false;
            Controller_Script.GodFactor = 1.0f;
        }
    }

    void UpdateOrbsPos() {
        Vector3 pos = Destroyer_T.localPosition;
        // Lerping with 3 times deltaTime eases the icon toward its target. At 60 fps the first
        // step from 190 toward 145 moves 2.25 units.
        if (OrbsPosFlags[0] == true) pos.x = Mathf.Lerp(Destroyer_T.localPosition.x, 145.0f, Time.deltaTime * 3.0f);
        else pos.x = Mathf.Lerp(Destroyer_T.localPosition.x, 190.0f, Time.deltaTime * 3.0f);
        Destroyer_T.localPosition = pos;

        pos = Magnetism_T.localPosition;
        if (OrbsPosFlags[1] == true) pos.x = Mathf.Lerp(Magnetism_T.localPosition.x, 145.0f, Time.deltaTime * 3.0f);
        else pos.x = Mathf.Lerp(Magnetism_T.localPosition.x, 190.0f, Time.deltaTime * 3.0f);
        Magnetism_T.localPosition = pos;

        pos = God_T.localPosition;
        if (OrbsPosFlags[2] == true) pos.x = Mathf.Lerp(God_T.localPosition.x, 145.0f, Time.deltaTime * 3.0f);
        else pos.x = Mathf.Lerp(God_T.localPosition.x, 190.0f, Time.deltaTime * 3.0f);
        God_T.localPosition = pos;
    }

    void SetInitialOrbsPos() {
        Vector3 pos = Destroyer_T.localPosition;
        pos.x = 190;
        Destroyer_T.localPosition = pos;
        pos = Magnetism_T.localPosition;
        pos.x = 190;
        Magnetism_T.localPosition = pos;
        pos = God_T.localPosition;
        pos.x = 190;
        God_T.localPosition = pos;
    }

    void SetOrbsTimeAndAttribs() {
        int i;
        int level;
        for (i = 0; i < 3; i++) {
            // Stored levels start at 1 and anything below clamps to the first row. For example,
            // Magnetism at level 2 reads entry 1*3+1 = 4, giving 10 s and 1225.
            level = InGame_Script.CurrentOrbLevels[i] - 1;
            if (level < 0) level = 0;
            PU_TotalTimes[i] = OrbsTimes[(level * 3) + i];
            PU_Attribs[i] = OrbsAttribs[(level * 3) + i];
        }
    }

    void BlinkPUVisual(int index) {
        if (!PU_WarningSound_Played) {
            SM_Script_H.PlaySound(Sounds_List.PowerupsWarning);
            PU_WarningSound_Played = true;
        }
        // Alpha swings between 0 and 1 roughly three times a second. The HUD hides below 0.4, and
        // the glow scale runs from 1 to 2.5.
        float alpha = Mathf.Abs(Mathf.Sin(Time.time * 10.0f));
        Ball_Flare.color = Color.Lerp(Ball_Glow_Colors[0], Ball_Glow_Colors[index + 1], alpha);
        Vector3 hudPos = Destroyer_T.parent.localPosition;
        if(alpha <= 0.4f) hudPos.y = 10000.0f;
        else hudPos.y = 0;
        Destroyer_T.parent.localPosition = hudPos;
        alpha = alpha * 1.5f + 1;
        Ball_Glow_T.localScale = new Vector3(alpha, alpha, alpha);
    }
}
