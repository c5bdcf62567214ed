/*
 * Runs the in-game tutorial as a numbered stage machine driven from Update. Each frame exactly one
 * branch, chosen by the static Tut_Stage, shows a localized hint, slows the game by writing
 * MinimumTimeScale into InGame_Script.InGameTimeScale until a tap, and advances once
 * Controller_Script.CurrentDistance passes a threshold or a flag set by other scripts (tilt
 * values, JumpDone, BoostOn, CollidedWithObstacles) is met. Start caches HUD and ball objects and
 * pre-creates pooled discs and coins that InstantiateByNumber later places along the path. A
 * failed task goes through RestartCurrentTask and then a three-step black fade in Update, during
 * which ResetCharacterPos moves the runner back and Tut_Stage steps back one so the prompt
 * repeats. The tutorial ends by disabling the component and destroying its HUD group.
 */
using System;
using UnityEngine;

[Serializable]
public class Tut_Script : MonoBehaviour
{
    /// <summary>
    /// Current tutorial step. The main sequence uses 1 to 21 and 25 to 27, 100 is the story-mode
    /// entry that waits and jumps to 14, and 200 is a tap-to-finish exit. Values with no Update
    /// branch (0, 28, 201, 1000) leave the stage chain idle. Start resets it because statics keep
    /// their value between scene loads.
    /// </summary>
    [NonSerialized]
    public static int Tut_Stage = default(int);

    /// <summary>
    /// Per-stage timer. It drives the sine wobble of the phone and arrow icons and the timed waits
    /// in stages 25 to 27 and 100, and it is zeroed on most stage changes and on every restart.
    /// </summary>
    private float ST = default(float);

    private TextMesh Tut_Text_TM = default(TextMesh);

    private TextMesh Tut_TTC_Text_TM = default(TextMesh);

    /// <summary>
    /// Hint box root; it is shown or hidden by moving it on Y (1000 parks it out of view).
    /// </summary>
    private Transform Tut_Text_Group_T = default(Transform);

    /// <summary>
    /// Background scaled on Y by the hint's line count in Tut_DisplayText, which also reads this
    /// scale back to place the tap prompt.
    /// </summary>
    private Transform Tut_Text_BG_Group_T = default(Transform);

    /// <summary>
    /// Phone-rotation icon used in stages 2 and 3. Like the other HUD pieces here, it is hidden by
    /// moving its X to 10000.
    /// </summary>
    private Transform TIR = default(Transform);

    /// <summary>
    /// Full-screen black overlay; its material alpha is animated by the restart fade in Update.
    /// </summary>
    private Transform Black_BG_T = default(Transform);

    private Material Black_BG_Mat = default(Material);

    /// <summary>
    /// Arrow icon that wobbles during stages 5–6 and 14–15 and is parked at X 10000 otherwise.
    /// </summary>
    private Transform E_Arrow_T = default(Transform);

    /// <summary>
    /// Tilt extremes written by other scripts. Stage 3 passes when they differ by more than 30, and
    /// both are zeroed when the stage-2 prompt is dismissed so that only tilting after the tap
    /// counts.
    /// </summary>
    [NonSerialized]
    public static float Max_Right_Tilting = default(float);

    [NonSerialized]
    public static float Max_Left_Tilting = default(float);

    /// <summary>
    /// Set by another script. It is cleared when the stage-8 prompt is tapped, and stage 9 passes
    /// as soon as it becomes true.
    /// </summary>
    [NonSerialized]
    public static bool JumpDone = default(bool);

    /// <summary>
    /// While true during stage 15, BoostTime accumulates; the flag itself is written elsewhere.
    /// </summary>
    [NonSerialized]
    public static bool BoostOn = default(bool);

    /// <summary>
    /// Scaled time spent with BoostOn during stage 15; it must exceed 0.8 by the check distance or
    /// the task restarts.
    /// </summary>
    private float BoostTime = default(float);

    private CheckPoints_Main_Script CheckPoints_Main_Script_H = default(CheckPoints_Main_Script);

    private Game_Controller_Script Game_Controller_Script_H = default(Game_Controller_Script);

    /// <summary>
    /// Stays null when the Ball has no Missions_Script component; it is only called in story mode,
    /// at the ends of stages 13 and 21.
    /// </summary>
    private Missions_Script Missions_Script_H = default(Missions_Script);

    private Controller_Script Controller_Script_H = default(Controller_Script);

    public GameObject Disc_PF = default(GameObject);

    /// <summary>
    /// Three pooled disc instances created in Start, placed in stage 11 and destroyed once stage 12
    /// is passed.
    /// </summary>
    private Transform[] Disc_Handles = default(Transform[]);

    public GameObject Coin_PF = default(GameObject);

    /// <summary>
    /// Forty pooled coin instances created in Start, placed in four rows of ten in stage 17 and
    /// destroyed at the end of stage 21.
    /// </summary>
    private Transform[] Coins_Handles = default(Transform[]);

    /// <summary>
    /// Serves two purposes. In stages 11 and 17 a true value means the objects must be (re)placed,
    /// after which it is cleared. In stage 12 it turning true again, through another script, means
    /// the disc task failed. It starts true, and RestartCurrentTask sets it true so respawning
    /// happens after a retry.
    /// </summary>
    [NonSerialized]
    public static bool CollidedWithObstacles = true;

    /// <summary>
    /// Path distance of the first placed object: 1000 for the discs and 800 for the coin rows;
    /// stage 12 measures its pass point from it.
    /// </summary>
    private float Distance_Before_Obstacles = default(float);

    /// <summary>
    /// Restart sequence state: 0 means none, 1 fades to black, 2 fades back, 3 holds the retry
    /// text, then it returns to 0. Any non-zero value suspends the stage chain.
    /// </summary>
    private int Restart_Stage = default(int);

    /// <summary>
    /// During fade steps 1 and 2 it is a sine phase in radians advancing 5 per second; in step 3 it
    /// counts seconds.
    /// </summary>
    private float RST = default(float);

    private float BBMA = default(float);

    [NonSerialized]
    public static float TotalPathLengths = default(float);

    /// <summary>
    /// Value written into InGame_Script.InGameTimeScale while a prompt waits for a tap.
    /// TutMouseDown compares against it with exact float equality, so only this exact value marks a
    /// waiting prompt.
    /// </summary>
    private float MinimumTimeScale = default(float);

    public GameObject Tut_NiceWork_Group_H = default(GameObject);

    /// <summary>
    /// True while a single touch is on the right half of the screen during a slowed prompt; cleared
    /// whenever the touch count is not exactly one.
    /// </summary>
    [NonSerialized]
    public static bool TutMouseDown = default(bool);

    /// <summary>
    /// Sets the slow-down value at construction so it is in place before Start or Update first run.
    /// </summary>
    public Tut_Script()
    {
        MinimumTimeScale = 0.0005f;
    }

    /// <summary>
    /// Resets all shared state, exits early outside tutorial mode, picks the starting stage, caches
    /// HUD and ball references, and builds the disc and coin pools. These pools must exist before
    /// stages 11 and 17 place them.
    /// </summary>
    public virtual void Start()
    {
        // Static fields survive scene reloads, so every shared flag is reset here before the mode
        // check; otherwise a previous run's stage or flags would leak in.
        TutMouseDown = false;
        Tut_Stage = 0;
        TotalPathLengths = 0;
        Max_Right_Tilting = 0;
        Max_Left_Tilting = 0;
        JumpDone = false;
        BoostOn = false;
        CollidedWithObstacles = true;
        int i = 0;
        if (InGame_Script.Tut_Mode)
        {
            // Every tutorial run starts at stage 1 unless the story-mode branch below overrides
            // it.
            Tut_Stage = 1;
            if (InGame_Script.Story_Mode)
            {
                ((Tut_Skip_Button)GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").GetComponent(typeof(Tut_Skip_Button))).enabled = false;
                // In story mode the skip button is disabled and moved far off-screen, so stage 1
                // is the only place it could reappear, and that branch skips it in story mode.
                GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition.WithY(10000);
                // Story mission 3 starts at stage 100, which waits 3 seconds and then jumps
                // straight to the boost lesson at stage 14, skipping the earlier lessons.
                if (Missions_Script.CurrentMission_CW == 3)
                {
                    ST = 0;
                    Tut_Stage = 100;
                }
            }
        }
        else
        {
            // Outside tutorial mode the HUD group is hidden and destroyed and the component
            // disabled before any lookups or pool creation, so Update never runs with null
            // references.
            GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition.WithX(10000);
            enabled = false;
            Destroy(GameObject.Find("HUD_Main_Group/Tut_Group"));
            return;
        }
        // The skip button is hidden in every tutorial run; stage 1 moves it to Y 60 outside story
        // mode once the first distance threshold is reached.
        GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition.WithY(10000);
        CheckPoints_Main_Script_H = ((CheckPoints_Main_Script) GameObject.Find("Ball").GetComponent(typeof(CheckPoints_Main_Script)));
        Controller_Script_H = ((Controller_Script) GameObject.Find("Ball").GetComponent(typeof(Controller_Script)));
        // The controller reference is only looked up when the scene was loaded from the menu.
        if (InGame_Script.LoadedFromMenu)
        {
            Game_Controller_Script_H = ((Game_Controller_Script) GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)));
        }
        // Unity's implicit bool conversion on the component is false when the Ball has no
        // Missions_Script, leaving Missions_Script_H null.
        if ((Missions_Script)GameObject.Find("Ball").GetComponent(typeof(Missions_Script)))
        {
            Missions_Script_H = ((Missions_Script) GameObject.Find("Ball").GetComponent(typeof(Missions_Script)));
        }
        Tut_Text_Group_T = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Text_Group").transform;
        Tut_Text_BG_Group_T = Tut_Text_Group_T.Find("Tut_Text_BG_Group");
        Tut_Text_TM = ((TextMesh) Tut_Text_Group_T.Find("Tut_Text").GetComponent(typeof(TextMesh)));
        Tut_TTC_Text_TM = ((TextMesh) Tut_Text_Group_T.Find("Tut_TTC_Text").GetComponent(typeof(TextMesh)));
        // Hides the hint box until a stage chooses a text; this needs the text references resolved
        // just above.
        Tut_DisplayText(- 1, 0, false);
        TIR = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_iphone_rotate").transform;
        Black_BG_T = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Black_BG").transform;
        E_Arrow_T = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Energy_Arrow").transform;
        Black_BG_Mat = ((Renderer) Black_BG_T.GetComponent(typeof(Renderer))).material;
        // Parks the phone icon, black overlay and arrow at X 10000 so they stay out of view until
        // a stage moves them in.
        TIR.localPosition = (TIR.localPosition).WithX(10000);
        Black_BG_T.localPosition = (Black_BG_T.localPosition).WithX(10000);
        E_Arrow_T.localPosition = (E_Arrow_T.localPosition).WithX(10000);
        // Brings the tutorial HUD group back to X 0 after the hidden pieces are parked.
        GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition.WithX(0);
        Disc_Handles = new Transform[3];
        for (i = 0; i < Disc_Handles.Length; i++)
        {
            // Pooled instances are created at the origin and left there until InstantiateByNumber
            // moves them onto the path.
            Disc_Handles[i] = ((GameObject) Instantiate(Disc_PF, new Vector3(0, 0, 0), new Quaternion())).transform;
        }
        Coins_Handles = new Transform[40];
        for (i = 0; i < Coins_Handles.Length; i++)
        {
            Coins_Handles[i] = ((GameObject) Instantiate(Coin_PF, new Vector3(0, 0, 0), new Quaternion())).transform;
        }
    }

    /// <summary>
    /// Each frame it updates touch tracking and then either advances the restart fade or runs
    /// exactly one stage branch. Most stages either wait for a distance threshold, or slow the game
    /// and show a hint until the mouse button goes down, then restore speed 1 and advance.
    /// </summary>
    public virtual void Update()
    {
        // While paused nothing runs: touch tracking, fades and stage timers all freeze.
        if (InGame_Script.GamePaused)
        {
            return;
        }
        // A single touch sets the flag only on the right half of the screen while a prompt has the
        // game slowed. A single touch outside those conditions leaves the previous value
        // unchanged; any other touch count clears it.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).position.x > Screen.width / 2f && InGame_Script.InGameTimeScale == MinimumTimeScale)
            {
                TutMouseDown = true;
            }
        }
        else
        {
            TutMouseDown = false;
        }
        int i = 0;
        // The restart fade takes priority over stage logic, so a failed task cannot advance or
        // fail again until the fade finishes.
        if (Restart_Stage > 0)
        {
            if (Restart_Stage == 1)
            {
                // Alpha rises as sin(RST) with RST growing 5 per second, so it reaches 1 at π/2
                // after about 0.31 seconds.
                RST += Time.deltaTime * 5f;
                BBMA = Mathf.Sin(RST);
                Black_BG_Mat.SetColor("_Color", new Color(0, 0, 0, BBMA));
                // At full black the runner is moved back while the screen hides it; alpha is then
                // forced to exactly 1 because the last sine step may have stopped short.
                if ((RST > (Mathf.PI / 2)))
                {
                    Restart_Stage = 2;
                    RST = 0;
                    // ResetCharacterPos reads Tut_Stage, which still holds the failed stage here
                    // because the step back only happens at the end of step 3.
                    ResetCharacterPos();
                    Black_BG_Mat.SetColor("_Color", new Color(0, 0, 0, 1f));
                }
            }
            else
            {
                if (Restart_Stage == 2)
                {
                    RST += Time.deltaTime * 5f;
                    // Mirror of step 1: alpha falls as 1 − sin(RST), back to 0 after about 0.31
                    // seconds.
                    BBMA = 1 - Mathf.Sin(RST);
                    Black_BG_Mat.SetColor("_Color", new Color(0, 0, 0, BBMA));
                    if ((RST > (Mathf.PI / 2)))
                    {
                        Restart_Stage = 3;
                        RST = 0;
                        // The overlay is cleared and parked, and hint 0 is shown at Y 20 without a
                        // tap prompt for the hold step.
                        Black_BG_Mat.SetColor("_Color", new Color(0, 0, 0, 0));
                        Black_BG_T.localPosition = Black_BG_T.localPosition.WithX(10000);
                        Tut_DisplayText(0, 20f, false);
                    }
                }
                else
                {
                    if (Restart_Stage == 3)
                    {
                        // The hold counts plain deltaTime seconds and ends after 1.2.
                        RST += Time.deltaTime;
                        if ((RST > 1.2f))
                        {
                            Restart_Stage = 0;
                            RST = 0;
                            ST = 0;
                            Tut_DisplayText(- 1, 0, false);
                            // Stepping back one reruns the stage before the failed one: 3→2, 9→8,
                            // 12→11, 15→14 and 18→17. Those are the prompt stages, and 11 and 17
                            // also respawn their objects because CollidedWithObstacles was set
                            // true. Stage 200 is excluded from the step back.
                            if (Tut_Stage != 200)
                            {
                                Tut_Stage--;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            i = 0;
            if (Tut_Stage == 1)
            {
                // TotalPathLengths is zeroed on every frame of stage 1, so ResetCharacterPos
                // offsets start from 0 at the beginning of the run.
                TotalPathLengths = 0;
                if (!(InGame_Script.Story_Mode))
                {
                    // Outside story mode hint 1 is shown at Y 60 without a tap prompt. Story mode
                    // shows nothing here.
                    Tut_DisplayText(1, 60f, false);
                }
                else
                {
                    Tut_DisplayText(- 1, 0, false);
                }
                // Leaving stage 1 needs CurrentDistance above 500. The phone icon is then moved in
                // and ST zeroed for its wobble.
                if (Controller_Script.CurrentDistance > 500)
                {
                    Tut_Stage = 2;
                    Tut_DisplayText(- 1, 0, false);
                    if (!(InGame_Script.Story_Mode))
                    {
                        GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition.WithY(60);
                    }
                    TIR.localPosition = TIR.localPosition.WithX(0);
                    ST = 0;
                }
            }
            else
            {
                if (Tut_Stage == 2)
                {
                    // This is already true on entry because stage 1 only advanced above 500, so
                    // the prompt appears right away.
                    if (!(Controller_Script.CurrentDistance <= 500))
                    {
                        // ST grows by deltaTime divided by the game's time scale. At 1 that is
                        // plain deltaTime; at 0.0005 each 0.001 of deltaTime adds 2, so the wobble
                        // keeps moving while the game is slowed.
                        ST += Time.deltaTime / InGame_Script.InGameTimeScale;
                        // The slowed value is written every frame the prompt is up, so nothing
                        // else can restore the speed before the tap.
                        InGame_Script.InGameTimeScale = MinimumTimeScale;
                        Tut_DisplayText(2, 0, true);
                        TIR.localPosition = TIR.localPosition.WithX(0f);
                        // The icon rocks ±25 degrees about Z following sin(3·ST).
                        TIR.localEulerAngles = TIR.localEulerAngles.WithZ(25f * Mathf.Sin(ST * 3f));
                        // On the tap the game speed returns to 1 and both tilt extremes are
                        // zeroed, so only tilting done during stage 3 counts.
                        if (Input.GetMouseButtonDown(0))
                        {
                            InGame_Script.InGameTimeScale = 1f;
                            Tut_DisplayText(- 1, 0, false);
                            Tut_Stage = 3;
                            Max_Right_Tilting = 0;
                            Max_Left_Tilting = 0;
                            InGame_Script.InGameTimeScale = 1f;
                        }
                    }
                }
                else
                {
                    if (Tut_Stage == 3)
                    {
                        ST += Time.deltaTime / InGame_Script.InGameTimeScale;
                        TIR.localEulerAngles = TIR.localEulerAngles.WithZ(25f * Mathf.Sin(ST * 3f));
                        // Stage 3 passes when the tilt extremes differ by more than 30; for
                        // example right 20 and left −15 give 35. The icon is then hidden and the
                        // "nice work" popup shown.
                        if ((Mathf.Abs(Max_Right_Tilting - Max_Left_Tilting) > 30f))
                        {
                            TIR.localPosition = TIR.localPosition.WithX(10000);
                            Instantiate_Tut_NiceWork_Group_H();
                            Tut_Stage = 4;
                        }
                        else
                        {
                            // If the runner passes 2000 without enough tilt, the task restarts.
                            // ResetCharacterPos places it back at 20 and stage 2 prompts again.
                            if (Controller_Script.CurrentDistance > 2000)
                            {
                                RestartCurrentTask();
                            }
                        }
                    }
                    else
                    {
                        if (Tut_Stage == 4)
                        {
                            // Stage 4 waits until CurrentDistance is above 2000, then stage 5
                            // starts with a fresh wobble timer.
                            if (!(Controller_Script.CurrentDistance <= 2000))
                            {
                                Tut_Stage = 5;
                                ST = 0;
                            }
                        }
                        else
                        {
                            if (Tut_Stage == 5)
                            {
                                ST += Time.deltaTime / InGame_Script.InGameTimeScale;
                                // The arrow swings diagonally around (50, 65). When sin(7·ST) is 1
                                // it sits at (55, 60) and at −1 at (45, 70), one cycle taking
                                // about 0.9 units of ST.
                                E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(50 + Mathf.Sin(ST * 7f) * 5);
                                E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithY(65 + Mathf.Sin(ST * 7f) * - 5);
                                InGame_Script.InGameTimeScale = MinimumTimeScale;
                                // Outside story mode hint 3 is shown at Y 45; story mode shows
                                // hint 4 at Y 40. Both have the tap prompt while the game is
                                // slowed.
                                if (!(InGame_Script.Story_Mode))
                                {
                                    Tut_DisplayText(3, 45f, true);
                                }
                                else
                                {
                                    Tut_DisplayText(4, 40f, true);
                                }
                                if (Input.GetMouseButtonDown(0))
                                {
                                    // After the tap, stage 6 keeps the same hint and arrow but
                                    // without the tap prompt while the game runs at normal speed.
                                    Tut_Stage = 6;
                                    InGame_Script.InGameTimeScale = 1f;
                                }
                            }
                            else
                            {
                                if (Tut_Stage == 6)
                                {
                                    if (!(InGame_Script.Story_Mode))
                                    {
                                        Tut_DisplayText(3, 45f, false);
                                    }
                                    else
                                    {
                                        Tut_DisplayText(4, 40f, false);
                                    }
                                    ST += Time.deltaTime / InGame_Script.InGameTimeScale;
                                    E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(50 + Mathf.Sin(ST * 7f) * 5);
                                    E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithY(65 + Mathf.Sin(ST * 7f) * - 5);
                                    // Above 3000 the arrow is parked and its Y restored to the 65
                                    // centre, the hint is hidden and stage 7 begins.
                                    if (Controller_Script.CurrentDistance > 3000)
                                    {
                                        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(10000);
                                        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithY(65);
                                        Tut_DisplayText(- 1, 0, false);
                                        Tut_Stage = 7;
                                    }
                                }
                                else
                                {
                                    if (Tut_Stage == 7)
                                    {
                                        // Stage 7 waits for 3700; stage 8 then slows the game and
                                        // shows hint 5 with the tap prompt.
                                        if (Controller_Script.CurrentDistance > 3700)
                                        {
                                            Tut_Stage = 8;
                                            ST = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Tut_Stage == 8)
                                        {
                                            if (Controller_Script.CurrentDistance > 3700)
                                            {
                                                InGame_Script.InGameTimeScale = MinimumTimeScale;
                                                Tut_DisplayText(5, 35f, true);
                                                if (Input.GetMouseButtonDown(0))
                                                {
                                                    InGame_Script.InGameTimeScale = 1f;
                                                    Tut_DisplayText(- 1, 0, false);
                                                    Tut_Stage = 9;
                                                    // JumpDone is cleared on the tap so that only a jump
                                                    // made after the prompt satisfies stage 9.
                                                    JumpDone = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (Tut_Stage == 9)
                                            {
                                                // Stage 9 passes on JumpDone and fails once
                                                // CurrentDistance passes 5000; after the reset the
                                                // runner is put back at 3100, before the 3700
                                                // prompt.
                                                if (JumpDone)
                                                {
                                                    Instantiate_Tut_NiceWork_Group_H();
                                                    Tut_Stage = 10;
                                                }
                                                else
                                                {
                                                    if (Controller_Script.CurrentDistance > 5000)
                                                    {
                                                        RestartCurrentTask();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (Tut_Stage == 10)
                                                {
                                                    // Stage 10 waits for 6300 and arms
                                                    // CollidedWithObstacles so stage 11 places the discs
                                                    // on its first frame.
                                                    if (Controller_Script.CurrentDistance > 6300)
                                                    {
                                                        Tut_Stage = 11;
                                                        ST = 0;
                                                        CollidedWithObstacles = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (Tut_Stage == 11)
                                                    {
                                                        // The discs are placed once, at path distances 1000,
                                                        // 1300 and 1600 with side offsets 0, −12 and +12,
                                                        // and the flag is then cleared so stage 12 can
                                                        // detect a hit.
                                                        if (CollidedWithObstacles)
                                                        {
                                                            Distance_Before_Obstacles = 1000f;
                                                            InstantiateByNumber(Disc_Handles[0], 0, Distance_Before_Obstacles, 0);
                                                            InstantiateByNumber(Disc_Handles[1], 0, Distance_Before_Obstacles + 300f, - 12f);
                                                            InstantiateByNumber(Disc_Handles[2], 0, Distance_Before_Obstacles + 600f, 12f);
                                                            CollidedWithObstacles = false;
                                                        }
                                                        if (Controller_Script.CurrentDistance > 6300)
                                                        {
                                                            InGame_Script.InGameTimeScale = MinimumTimeScale;
                                                            // Hint 6 is shown at Y 25 with the tap prompt while
                                                            // the game is slowed.
                                                            Tut_DisplayText(6, 25f, true);
                                                            if (Input.GetMouseButtonDown(0))
                                                            {
                                                                InGame_Script.InGameTimeScale = 1f;
                                                                Tut_DisplayText(- 1, 0, false);
                                                                Tut_Stage = 12;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (Tut_Stage == 12)
                                                        {
                                                            // If another script sets CollidedWithObstacles
                                                            // during stage 12, the disc task restarts and stage
                                                            // 11 re-places the discs. Otherwise it passes when
                                                            // CurrentDistanceOnPath exceeds 1650, which is 50
                                                            // beyond the last disc's placement distance.
                                                            if (CollidedWithObstacles)
                                                            {
                                                                RestartCurrentTask();
                                                            }
                                                            else
                                                            {
                                                                if (Controller_Script.CurrentDistanceOnPath > (Distance_Before_Obstacles + 650))
                                                                {
                                                                    Tut_Stage = 13;
                                                                    // The discs are destroyed rather than deactivated,
                                                                    // so the pool can no longer be used after this
                                                                    // point.
                                                                    Destroy(Disc_Handles[0].gameObject);
                                                                    Destroy(Disc_Handles[1].gameObject);
                                                                    Destroy(Disc_Handles[2].gameObject);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (Tut_Stage == 13)
                                                            {
                                                                // In story mode stage 13 only advances for mission
                                                                // 1: above 10000 the mission is completed and
                                                                // Tut_Stage becomes 1000, which no branch handles,
                                                                // so the stage chain goes idle.
                                                                if (InGame_Script.Story_Mode)
                                                                {
                                                                    if (Missions_Script.CurrentMission_CW == 1)
                                                                    {
                                                                        if (Controller_Script.CurrentDistance > 10000)
                                                                        {
                                                                            Missions_Script_H.MissionComplete();
                                                                            Tut_Stage = 1000;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Outside story mode stage 13 waits for 8100 before
                                                                    // the boost prompt.
                                                                    if (Controller_Script.CurrentDistance > 8100)
                                                                    {
                                                                        Tut_Stage = 14;
                                                                        ST = 0;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (Tut_Stage == 14)
                                                                {
                                                                    // && binds tighter than ||, so the prompt shows
                                                                    // above 8100 in any mode, or in story mode already
                                                                    // above 700. For example, story mode at 800 shows
                                                                    // it, while non-story mode at 800 does not.
                                                                    if (Controller_Script.CurrentDistance > 8100 || InGame_Script.Story_Mode && !(Controller_Script.CurrentDistance <= 700))
                                                                    {
                                                                        ST += Time.deltaTime / InGame_Script.InGameTimeScale;
                                                                        // The arrow is turned 135 degrees and swings around
                                                                        // (−50, −20). Here both coordinates move together,
                                                                        // unlike the opposite motion in stages 5 and 6.
                                                                        E_Arrow_T.localEulerAngles = new Vector3(0, 0, 135);
                                                                        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(- 50 + Mathf.Sin(ST * 7f) * 5);
                                                                        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithY(- 20 + Mathf.Sin(ST * 7f) * 5);
                                                                        InGame_Script.InGameTimeScale = MinimumTimeScale;
                                                                        Tut_DisplayText(7, 40f, true);
                                                                        if (Input.GetMouseButtonDown(0))
                                                                        {
                                                                            InGame_Script.InGameTimeScale = 1f;
                                                                            Tut_DisplayText(- 1, 0, false);
                                                                            // BoostTime starts from 0 at the tap, so only
                                                                            // boosting during stage 15 counts toward the 0.8
                                                                            // requirement.
                                                                            BoostTime = 0;
                                                                            Tut_Stage = 15;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (Tut_Stage == 15)
                                                                    {
                                                                        ST += Time.deltaTime / InGame_Script.InGameTimeScale;
                                                                        if (BoostOn)
                                                                        {
                                                                            // Boost time uses the same scaled step as ST; at
                                                                            // time scale 1 it is plain deltaTime.
                                                                            BoostTime += Time.deltaTime / InGame_Script.InGameTimeScale;
                                                                        }
                                                                        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(- 50 + Mathf.Sin(ST * 7f) * 5);
                                                                        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithY(- 20 + Mathf.Sin(ST * 7f) * 5);
                                                                        // The check happens at 8800 (story mode: above
                                                                        // 2000). More than 0.8 of accumulated boost passes;
                                                                        // for example 0.5 restarts the task, which also
                                                                        // zeroes Currency_Units and puts the runner back at
                                                                        // 7500, or at 50 for story mission 3.
                                                                        if (Controller_Script.CurrentDistance > 8800 || InGame_Script.Story_Mode && !(Controller_Script.CurrentDistance <= 2000))
                                                                        {
                                                                            if (!(BoostTime <= 0.8f))
                                                                            {
                                                                                Instantiate_Tut_NiceWork_Group_H();
                                                                                Tut_Stage = 16;
                                                                                Tut_DisplayText(- 1, 0, false);
                                                                                E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(10000);
                                                                                ST = 0;
                                                                            }
                                                                            else
                                                                            {
                                                                                RestartCurrentTask();
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (Tut_Stage == 16)
                                                                        {
                                                                            // Stage 16 waits for 9300 (story mode: above 3200)
                                                                            // and arms CollidedWithObstacles so stage 17 places
                                                                            // the coins.
                                                                            if (Controller_Script.CurrentDistance > 9300 || InGame_Script.Story_Mode && !(Controller_Script.CurrentDistance <= 3200))
                                                                            {
                                                                                Tut_Stage = 17;
                                                                                CollidedWithObstacles = true;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (Tut_Stage == 17)
                                                                            {
                                                                                // Four rows of ten coins are placed along the path.
                                                                                // Because i keeps counting, each row's i·35 term
                                                                                // grows: row 1 runs 800–1115 at offset 0, row 2 runs
                                                                                // 1350–1665 at +12, row 3 runs 1900–2215 at −12, and
                                                                                // row 4 runs 2450–2765 at 0.
                                                                                if (CollidedWithObstacles)
                                                                                {
                                                                                    Distance_Before_Obstacles = 800f;
                                                                                    for (i = 0; i < 10; i++)
                                                                                    {
                                                                                        InstantiateByNumber(Coins_Handles[i], 8, Distance_Before_Obstacles + (i * 35), 0);
                                                                                    }
                                                                                    for (i = 10; i < 20; i++)
                                                                                    {
                                                                                        InstantiateByNumber(Coins_Handles[i], 8, Distance_Before_Obstacles + 200 + (i * 35), 12f);
                                                                                    }
                                                                                    for (i = 20; i < 30; i++)
                                                                                    {
                                                                                        InstantiateByNumber(Coins_Handles[i], 8, Distance_Before_Obstacles + 400 + (i * 35), - 12f);
                                                                                    }
                                                                                    for (i = 30; i < 40; i++)
                                                                                    {
                                                                                        InstantiateByNumber(Coins_Handles[i], 8, Distance_Before_Obstacles + 600 + (i * 35), 0);
                                                                                    }
                                                                                    CollidedWithObstacles = false;
                                                                                }
                                                                                // Stage 17 has no distance gate: the game is slowed
                                                                                // and hint 8 shown at Y 30 from its first frame
                                                                                // until the tap.
                                                                                InGame_Script.InGameTimeScale = MinimumTimeScale;
                                                                                Tut_DisplayText(8, 30f, true);
                                                                                if (Input.GetMouseButtonDown(0))
                                                                                {
                                                                                    InGame_Script.InGameTimeScale = 1f;
                                                                                    Tut_DisplayText(- 1, 0, false);
                                                                                    Tut_Stage = 18;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (Tut_Stage == 18)
                                                                                {
                                                                                    // The stage passes when
                                                                                    // Controller_Script.boost_level reaches exactly 3.
                                                                                    // The patch randomizer is then told to skip the
                                                                                    // tutorial on its next creation, and the
                                                                                    // HUD_otui_left renderer is shown outside story mode
                                                                                    // when OTUI[3] is positive.
                                                                                    if (Controller_Script.boost_level == 3)
                                                                                    {
                                                                                        Tut_DisplayText(- 1, 0, false);
                                                                                        Instantiate_Tut_NiceWork_Group_H();
                                                                                        Tut_Stage = 19;
                                                                                        PatchesRandomizer.DisableTutorialOnNextCreation = true;
                                                                                        if (Game_Controller_Script.OTUI[3] > 0 && !(InGame_Script.Story_Mode))
                                                                                        {
                                                                                            ((Renderer) GameObject.Find("HUD_Main_Group/HUD_Group/HUD_otui_left").GetComponent(typeof(Renderer))).enabled = true;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // It fails at 11800 (story mode: above 5500). After
                                                                                        // the fade the runner is put back at 9150, or 3050
                                                                                        // for story mission 3, and stage 17 re-places the
                                                                                        // coins.
                                                                                        if (Controller_Script.CurrentDistance > 11800 || InGame_Script.Story_Mode && !(Controller_Script.CurrentDistance <= 5500))
                                                                                        {
                                                                                            RestartCurrentTask();
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (Tut_Stage == 19)
                                                                                    {
                                                                                        // In story mode stage 19 only advances for mission
                                                                                        // 3, above 5300; outside story mode it advances
                                                                                        // above 12150.
                                                                                        if (InGame_Script.Story_Mode)
                                                                                        {
                                                                                            if (Missions_Script.CurrentMission_CW == 3)
                                                                                            {
                                                                                                if (!(Controller_Script.CurrentDistance <= 5300))
                                                                                                {
                                                                                                    Tut_Stage = 20;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (!(Controller_Script.CurrentDistance <= 12150))
                                                                                            {
                                                                                                Tut_Stage = 20;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (Tut_Stage == 20)
                                                                                        {
                                                                                            // Hint 9 is shown at Y 40 with the tap prompt while
                                                                                            // the game is slowed.
                                                                                            InGame_Script.InGameTimeScale = MinimumTimeScale;
                                                                                            Tut_DisplayText(9, 40f, true);
                                                                                            if (Input.GetMouseButtonDown(0))
                                                                                            {
                                                                                                InGame_Script.InGameTimeScale = 1f;
                                                                                                Tut_Stage = 21;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (Tut_Stage == 21)
                                                                                            {
                                                                                                // Stage 21 keeps hint 9 without the tap prompt until
                                                                                                // 12800 (story mode: above 6500). It then disables
                                                                                                // and hides the skip button and destroys all coins.
                                                                                                // Story mode completes the mission and idles at
                                                                                                // 1000; otherwise the closing messages run from
                                                                                                // stage 25.
                                                                                                Tut_DisplayText(9, 40f, false);
                                                                                                if (Controller_Script.CurrentDistance > 12800 || InGame_Script.Story_Mode && !(Controller_Script.CurrentDistance <= 6500))
                                                                                                {
                                                                                                    ((Tut_Skip_Button)GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").GetComponent(typeof(Tut_Skip_Button))).enabled = false;
                                                                                                    GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group/Tut_Skip_Button").transform.localPosition.WithY(10000f);
                                                                                                    Tut_DisplayText(- 1, 0, false);
                                                                                                    for (i = 0; i < Coins_Handles.Length; i++)
                                                                                                    {
                                                                                                        Destroy(Coins_Handles[i].gameObject);
                                                                                                    }
                                                                                                    if (InGame_Script.Story_Mode)
                                                                                                    {
                                                                                                        Missions_Script_H.MissionComplete();
                                                                                                        Tut_Stage = 1000;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        Tut_Stage = 25;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (Tut_Stage == 25)
                                                                                                {
                                                                                                    // Stages 25 to 27 time with plain deltaTime, not
                                                                                                    // divided by InGameTimeScale, since the stage-20 tap
                                                                                                    // already restored it to 1.
                                                                                                    ST += Time.deltaTime;
                                                                                                    if (!(ST <= 1f))
                                                                                                    {
                                                                                                        Tut_Stage = 26;
                                                                                                        // After 1 second hint 11 appears at Y 25.
                                                                                                        Tut_DisplayText(11, 25f, false);
                                                                                                        ST = 0;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (Tut_Stage == 26)
                                                                                                    {
                                                                                                        ST += Time.deltaTime;
                                                                                                        if (!(ST <= 4))
                                                                                                        {
                                                                                                            Tut_Stage = 27;
                                                                                                            // After 4 more seconds hint 12 appears at Y 40.
                                                                                                            Tut_DisplayText(12, 40f, false);
                                                                                                            ST = 0;
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (Tut_Stage == 27)
                                                                                                        {
                                                                                                            ST += Time.deltaTime;
                                                                                                            if (!(ST <= 2.5f))
                                                                                                            {
                                                                                                                // From 2.5 seconds Tut_Mode is cleared, and it is
                                                                                                                // set again on every later frame. At 5 seconds the
                                                                                                                // HUD group is destroyed and the component disabled,
                                                                                                                // about 10 seconds after stage 25 began.
                                                                                                                InGame_Script.Tut_Mode = false;
                                                                                                            }
                                                                                                            if (!(ST <= 5))
                                                                                                            {
                                                                                                                Tut_Stage = 28;
                                                                                                                Tut_DisplayText(- 1, 0, false);
                                                                                                                ST = 0;
                                                                                                                GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition.WithX(10000);
                                                                                                                enabled = false;
                                                                                                                Destroy(GameObject.Find("HUD_Main_Group/Tut_Group"));
                                                                                                                TutMouseDown = false;
                                                                                                                // Orb level index 4 is copied from
                                                                                                                // Game_Controller_Script into InGame_Script as the
                                                                                                                // tutorial finishes.
                                                                                                                InGame_Script.CurrentOrbLevels[4] = Game_Controller_Script.CurrentOrbLevels[4];
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (Tut_Stage == 100)
                                                                                                            {
                                                                                                                // The story mission 3 entry waits 3 seconds, then
                                                                                                                // hands over to the boost lesson at stage 14.
                                                                                                                ST += Time.deltaTime;
                                                                                                                if (!(ST <= 3f))
                                                                                                                {
                                                                                                                    Tut_Stage = 14;
                                                                                                                    Tut_DisplayText(- 1, 0, false);
                                                                                                                    ST = 0;
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (Tut_Stage == 200)
                                                                                                                {
                                                                                                                    // Stage 200 slows the game, shows hint 13 at Y 60
                                                                                                                    // with the tap prompt and parks both icons until the
                                                                                                                    // tap.
                                                                                                                    InGame_Script.InGameTimeScale = MinimumTimeScale;
                                                                                                                    Tut_DisplayText(13, 60f, true);
                                                                                                                    TIR.localPosition = TIR.localPosition.WithX(10000);
                                                                                                                    E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(10000);
                                                                                                                    if (Input.GetMouseButtonDown(0))
                                                                                                                    {
                                                                                                                        InGame_Script.InGameTimeScale = 1f;
                                                                                                                        // On the tap it applies the same end-of-tutorial
                                                                                                                        // settings as stage 18 and 27: tutorial skipped on
                                                                                                                        // next patch creation, optional HUD icon, Tut_Mode
                                                                                                                        // cleared, energy refilled to 100, run animation
                                                                                                                        // restored, HUD group destroyed and orb level
                                                                                                                        // copied.
                                                                                                                        PatchesRandomizer.DisableTutorialOnNextCreation = true;
                                                                                                                        if (Game_Controller_Script.OTUI[3] > 0 && !(InGame_Script.Story_Mode))
                                                                                                                        {
                                                                                                                            ((Renderer) GameObject.Find("HUD_Main_Group/HUD_Group/HUD_otui_left").GetComponent(typeof(Renderer))).enabled = true;
                                                                                                                        }
                                                                                                                        InGame_Script.Tut_Mode = false;
                                                                                                                        Tut_DisplayText(- 1, 0, false);
                                                                                                                        Restart_Stage = 0;
                                                                                                                        RST = 0;
                                                                                                                        ST = 0;
                                                                                                                        Black_BG_T.localPosition = Black_BG_T.localPosition.WithX(0);
                                                                                                                        Black_BG_Mat.SetColor("_Color", new Color(0, 0, 0, 0));
                                                                                                                        RST = 0;
                                                                                                                        Energy_Main_Script.CurrentEnergy = 100f;
                                                                                                                        CollidedWithObstacles = true;
                                                                                                                        ((Animation) GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/Murphy_01").GetComponent(typeof(Animation))).CrossFade("run", 0.2f);
                                                                                                                        GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition = GameObject.Find("HUD_Main_Group/Tut_Group").transform.localPosition.WithX(10000);
                                                                                                                        enabled = false;
                                                                                                                        Destroy(GameObject.Find("HUD_Main_Group/Tut_Group"));
                                                                                                                        TutMouseDown = false;
                                                                                                                        InGame_Script.CurrentOrbLevels[4] = Game_Controller_Script.CurrentOrbLevels[4];
                                                                                                                        // 201 has no branch, and the component is already
                                                                                                                        // disabled, so Update stops entirely.
                                                                                                                        Tut_Stage = 201;
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves an existing pooled object onto the track rather than creating one. It takes the world
    /// point at DistanceOnPath, shifts it sideways by PosRandom units, snaps it just above the
    /// ground found by a vertical linecast, turns it to the path angle and calls the object's own
    /// Init.
    /// </summary>
    private void InstantiateByNumber(Transform object_H, int elementNumber, float DistanceOnPath, float PosRandom)
    {
        Transform objectT = null;
        Vector3 ObjectPos = CheckPoints_Main_Script_H.GetWSPointBasedOnDistance(DistanceOnPath);
        // This call must come before the two reads below, because it sets the Tut_CurrentAngle and
        // Tut_SideDir values that they read.
        CheckPoints_Main_Script_H.SetTutAngleAndDirBasedOnDistance(DistanceOnPath);
        float angle = - CheckPoints_Main_Script_H.Tut_CurrentAngle;
        Vector3 dir = CheckPoints_Main_Script_H.Tut_SideDir;
        // PosRandom acts as a fixed lateral offset along the side direction; for example −12
        // places the object 12 units against Tut_SideDir.
        ObjectPos = ObjectPos + dir * PosRandom;
        bool hitRecieved = false;
        RaycastHit hit = default(RaycastHit);
        // The cast runs from 100 above to 100 below the point, and mask 512 limits it to layer 9.
        hitRecieved = Physics.Linecast(ObjectPos + new Vector3(0, 100, 0), new Vector3(0, - 100, 0) + ObjectPos, out hit, 512);
        // If nothing is hit the object is left untouched: not moved, not activated and not
        // initialised.
        if (!(hitRecieved))
        {
            return;
        }
        // The object sits 0.3 above the hit point.
        ObjectPos = ObjectPos.WithY(hit.point.y + 0.3f);
        // Element 0 is a disc, initialised through Disc_Script on its Disc_Center child. Element 8
        // is a coin, initialised through Powerup_Script on its root. Any other number does nothing
        // after the raycast.
        if (elementNumber == 0)
        {
            objectT = object_H;
            objectT.gameObject.SetActive(true);
            objectT.up = hit.normal;
            objectT.position = ObjectPos;
            // Zeroing the local Euler angles after setting up, then calling Rotate, leaves the
            // final rotation as a yaw of angle degrees about the object's own Y axis.
            objectT.localEulerAngles = new Vector3(0, 0, 0);
            objectT.Rotate(0, angle, 0);
            ((Disc_Script) objectT.Find("Disc_Center").GetComponent(typeof(Disc_Script))).Init();
        }
        else
        {
            if (elementNumber == 8)
            {
                objectT = object_H;
                objectT.gameObject.SetActive(true);
                objectT.up = hit.normal;
                objectT.position = ObjectPos;
                objectT.localEulerAngles = new Vector3(0, 0, 0);
                objectT.Rotate(0, angle, 0);
                ((Powerup_Script) objectT.GetComponent(typeof(Powerup_Script))).Init();
            }
        }
    }
    
    /// <summary>
    /// Starts a retry of the current task: it hides the hint, resets energy, game speed, timers and
    /// the arrow, and begins the overlay fade that Update carries through ResetCharacterPos and the
    /// step back to the previous stage.
    /// </summary>
    private void RestartCurrentTask()
    {
        Tut_DisplayText(- 1, 0, false);
        // The overlay is moved on screen at alpha 0, so fade step 1 starts from fully clear.
        Restart_Stage = 1;
        Black_BG_T.localPosition = Black_BG_T.localPosition.WithX(0);
        Black_BG_Mat.SetColor("_Color", new Color(0, 0, 0, 0));
        RST = 0;
        Energy_Main_Script.CurrentEnergy = 100f;
        // The game speed is restored in case the failure happened while it was slowed.
        InGame_Script.InGameTimeScale = 1f;
        ST = 0;
        E_Arrow_T.localPosition = E_Arrow_T.localPosition.WithX(10000);
        // Arming the flag makes stages 11 and 17 re-place their objects after the step back.
        CollidedWithObstacles = true;
        // Stage 3 hides the phone icon, which stage 2 moves back in. Stage 15 zeroes
        // Powerups_Main_Script.Currency_Units.
        if (Tut_Stage == 3)
        {
            TIR.localPosition = TIR.localPosition.WithX(10000);
        }
        else
        {
            if (Tut_Stage == 15)
            {
                Powerups_Main_Script.Currency_Units = 0;
            }
        }
        ((Animation) GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/Murphy_01").GetComponent(typeof(Animation))).CrossFade("run", 0.2f);
    }
    
    /// <summary>
    /// Called at full black during a restart with Tut_Stage still holding the failed stage. It sets
    /// CurrentDistanceOnPath to a fixed start point minus TotalPathLengths; stages not listed leave
    /// the position unchanged.
    /// </summary>
    private void ResetCharacterPos()
    {
        if (Tut_Stage == 3)
        {
            // Stage 3 restarts at 20. With TotalPathLengths at 3000, for example, 20 − 3000 gives
            // −2980.
            Controller_Script.CurrentDistanceOnPath = 20 - TotalPathLengths;
        }
        else
        {
            if (Tut_Stage == 9)
            {
                // Stage 9 restarts at 3100, ahead of the stage-8 prompt that fires above 3700.
                Controller_Script.CurrentDistanceOnPath = 3100 - TotalPathLengths;
            }
            else
            {
                if (Tut_Stage == 12)
                {
                    // Stage 12 restarts at 6200, ahead of the stage-11 prompt at 6300.
                    Controller_Script.CurrentDistanceOnPath = 6200 - TotalPathLengths;
                }
                else
                {
                    if (Tut_Stage == 15)
                    {
                        // Stage 15 restarts at 50 for story mission 3, ahead of its 700 prompt,
                        // and at 7500 otherwise, ahead of 8100.
                        if (InGame_Script.Story_Mode && Missions_Script.CurrentMission_CW == 3)
                        {
                            Controller_Script.CurrentDistanceOnPath = 50 - TotalPathLengths;
                        }
                        else
                        {
                            Controller_Script.CurrentDistanceOnPath = 7500 - TotalPathLengths;
                        }
                    }
                    else
                    {
                        if (Tut_Stage == 18)
                        {
                            // Stage 18 restarts at 3050 for story mission 3 and at 9150 otherwise.
                            if (InGame_Script.Story_Mode && Missions_Script.CurrentMission_CW == 3)
                            {
                                Controller_Script.CurrentDistanceOnPath = 3050 - TotalPathLengths;
                            }
                            else
                            {
                                Controller_Script.CurrentDistanceOnPath = 9150 - TotalPathLengths;
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// textIndex indexes Localization.Tut_Text, and -1 hides the box. textPosition is the box's
    /// y. TTCEnable shows the tap prompt below the text; when it is off, the prompt is moved out
    /// of view, keeping its text for the next hint.
    /// </summary>
    private void Tut_DisplayText(int textIndex, float textPosition, bool TTCEnable)
    {
        if (textIndex == - 1)
        {
            // Hiding clears the text and moves the group to Y 1000; the tap prompt is not moved,
            // but it travels out of view with the group.
            Tut_Text_TM.text = string.Empty;
            Tut_Text_Group_T.localPosition = Tut_Text_Group_T.localPosition.WithY(1000);
        }
        else
        {
            string inputText = Localization.Tut_Text[textIndex];
            // The background height is line breaks / 4 + 0.7; for example a hint with 2 breaks
            // gives 1.2, and one with none gives 0.7.
            Tut_Text_BG_Group_T.localScale = Tut_Text_BG_Group_T.localScale.WithY(GetLineBreaks(inputText) / 4f + 0.7f);
            Tut_Text_Group_T.localPosition = Tut_Text_Group_T.localPosition.WithY(textPosition);
            Tut_Text_TM.text = inputText;
            if (TTCEnable)
            {
                // The tap prompt sits below the background: −30 − (scale − 0.7)·40, which equals
                // −30 − 10 per line break. For example, 2 breaks give −50.
                float TTCPosition = - 30 - (Tut_Text_BG_Group_T.localScale.y - 0.7f) * 40;
                Tut_TTC_Text_TM.transform.localPosition = Tut_TTC_Text_TM.transform.localPosition.WithY(TTCPosition);
            }
            else
            {
                Tut_TTC_Text_TM.transform.localPosition = Tut_TTC_Text_TM.transform.localPosition.WithY(1000);
            }
        }
    }
    
    /// <summary>
    /// Counts "\n" characters by comparing lengths before and after removing them. For example,
    /// "a\nb\nc" is 5 long and 3 after removal, giving 2. An empty string gives 0, and "\r\n"
    /// counts once.
    /// </summary>
    private int GetLineBreaks(string inputString)
    {
        string resultString = inputString.Replace("\n", string.Empty);
        return inputString.Length - resultString.Length;
    }
    
    /// <summary>
    /// Creates a new "nice work" popup under the tutorial HUD group at local (0, 70, 10) with no
    /// rotation and unit scale. It relies on that group still existing, so it must not run after
    /// the group is destroyed.
    /// </summary>
    private void Instantiate_Tut_NiceWork_Group_H()
    {
        Transform popupT = ((GameObject) GameObject.Instantiate(Tut_NiceWork_Group_H)).transform;
        popupT.parent = GameObject.Find("HUD_Main_Group/Tut_Group").transform;
        popupT.localPosition = new Vector3(0, 70, 10);
        popupT.localEulerAngles = new Vector3(0, 0, 0);
        popupT.localScale = new Vector3(1, 1, 1);
    }
    
    public virtual void Main()
    {
    }
    
}

/// <summary>
/// Vector3 is a struct, so each method changes and returns its own copy. Transform position and
/// angle properties also return copies, which is why every call site assigns the result back.
/// </summary>
internal static class TutVectorExtensions
{
    public static Vector3 WithX(this Vector3 vector, float x)
    {
        vector.x = x;
        return vector;
    }

    public static Vector3 WithY(this Vector3 vector, float y)
    {
        vector.y = y;
        return vector;
    }

    public static Vector3 WithZ(this Vector3 vector, float z)
    {
        vector.z = z;
        return vector;
    }
}
