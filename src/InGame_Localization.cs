/*
 * Translates the in-game HUD into French or Spanish when the component starts. It finds fixed
 * objects in the scene hierarchy and overwrites their TextMesh strings, local positions and
 * scales. Start makes a single call to the private setButtonLocalization. That method resolves
 * seven root transforms, branches on the static Localization.activeLanguage, and inside the French
 * and Spanish branches also checks the static InGame_Script.Story_Mode. Both statics are read only
 * at that moment, so they must hold their final values before Start runs; nothing applies the text
 * again afterwards.
 */
using System;
using UnityEngine;

/// <summary>
/// The class declares no fields of its own, so the attribute adds nothing to serialize. All of its
/// behaviour comes from the hard-coded hierarchy paths in setButtonLocalization.
/// </summary>
[Serializable]
public class InGame_Localization : MonoBehaviour
{
    /// <summary>
    /// Unity creates MonoBehaviour instances itself, and scene objects cannot be looked up safely
    /// during construction. That is why the constructor is empty and the lookups happen from Start
    /// instead.
    /// </summary>
    public InGame_Localization()
    {
    }

    /// <summary>
    /// Unity calls Start once, before the first Update of an enabled component. At that point every
    /// target object must already exist under the expected paths. Localization.activeLanguage and
    /// InGame_Script.Story_Mode must also already be set.
    /// </summary>
    public virtual void Start()
    {
        // setButtonLocalization is private and is called only here. A change to the language or to
        // Story_Mode after this point is not reflected until Start runs again on a new instance.
        setButtonLocalization();
    }

    /// <summary>
    /// Unity calls Update every frame, but the body is empty. The text written in Start therefore
    /// stays as it is, unless other code changes the same TextMesh objects.
    /// </summary>
    public virtual void Update()
    {
    }

    /// <summary>
    /// Resolves the root transforms first, then writes strings and layout for the chosen language
    /// in a fixed order. Each write looks its object up by path, and a missing object or a missing
    /// TextMesh throws a NullReferenceException part-way through. Writes made before the exception
    /// stay applied, and every later write in the branch is skipped, leaving the HUD partly
    /// translated.
    /// </summary>
    private void setButtonLocalization()
    {
        // GameObject.Find only returns active objects, so DeathMenu must be active when Start
        // runs. Otherwise Find returns null and the .transform access throws before any text is
        // changed.
        Transform death_Menu = GameObject.Find("HUD_Main_Group/DeathMenu").transform;
        // `.transform` on the Transform that Find returned gives back the same Transform. It does
        // not guard against null.
        Transform deathElements = death_Menu.Find("DM_Elements").transform;
        // DM_Post_Group is a direct child of DeathMenu, not of DM_Elements, so its buttons are
        // looked up through postGroup. Transform.Find, unlike GameObject.Find, also returns
        // inactive children.
        Transform postGroup = death_Menu.Find("DM_Post_Group").transform;
        // The loading screen sits under HUD_Camera rather than HUD_Main_Group, so it needs its own
        // global lookup. It must be active at Start for GameObject.Find to return it.
        Transform loadScreen = GameObject.Find("HUD_Camera/Loading_Screen_Group").transform;
        // hudMain is the common parent of DeathMenu, PauseMenu and Tut_Group. It is also used
        // directly for the HUD_SecondWind paths in both branches.
        Transform hudMain = GameObject.Find("HUD_Main_Group").transform;
        // hudGroup is used only for the collection notification text in the French and Spanish
        // branches.
        Transform hudGroup = hudMain.Find("HUD_Group").transform;
        // PauseMenu is found by a global path, so it must be active at Start even if it is hidden
        // later.
        Transform pauseMenu = GameObject.Find("HUD_Main_Group/PauseMenu").transform;
        // Tut_Group is used only for the single tap-to-continue tutorial text in each branch.
        Transform tutGroup = GameObject.Find("HUD_Main_Group/Tut_Group").transform;
        // The codes are 0 for English, 1 for French and 2 for Spanish, as the printed messages
        // show. Any other value matches no branch and changes nothing. The root lookups above
        // still run for every value, so the roots they look up must exist whatever language is
        // active.
        if (Localization.activeLanguage == 0)
        {
            // English only logs a message through MonoBehaviour.print. Every label keeps the text
            // and layout it has in the scene.
            print("English Text");
        }
        else if (Localization.activeLanguage == 1)
        {
            // The French branch writes plain titles as single strings. Many buttons are built from
            // Text_1, Text_2 and Text_3 TextMesh children. Most of these groups have their strings
            // set first and the x positions of the same children set right after. The strings and
            // the x values belong together, so changing one without the other leaves the pieces
            // placed for the old text.
            print("French Text");
            // Transform.localPosition returns a Vector3 struct by value. Assigning to
            // localPosition.x directly does not compile, so each move reads the vector into this
            // local, changes one component and writes the whole vector back. The chapter label set
            // just before this line only receives Text_1 and Text_2; Text_3 keeps its scene string
            // in French.
            Vector3 position;
            ((TextMesh)deathElements.Find("DM_Chapters/Story/Text_1").GetComponent(typeof(TextMesh))).text = "C         \"";
            ((TextMesh)deathElements.Find("DM_Chapters/Story/Text_2").GetComponent(typeof(TextMesh))).text = "HAPITRE\n{___}";
            // Only x is replaced, and y and z keep whatever the scene gave the child. For example,
            // a scene position of (-2, 1, 0) becomes (-3.75, 1, 0).
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").localPosition;
            position.x = -3.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").localPosition;
            position.x = 1.45f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").localPosition;
            position.x = 5.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Currency_Group/DM_Currency_Title").GetComponent(typeof(TextMesh))).text = "SONGES";
            ((TextMesh)deathElements.Find("DM_Exit/DM_Exit_Text").GetComponent(typeof(TextMesh))).text = ">menu";
            ((TextMesh)deathElements.Find("DM_Failed_Hearts_Group/DM_Failed_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "plus";
            ((TextMesh)deathElements.Find("DM_Failed_Hearts_Group/DM_Failed_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = string.Empty;
            ((TextMesh)deathElements.Find("DM_Mileage_Group/DM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "DISTANCE";
            ((TextMesh)deathElements.Find("DM_Multiplier_Group/DM_Multiplier_Title").GetComponent(typeof(TextMesh))).text = "MULTIPLICATEUR";
            ((TextMesh)deathElements.Find("DM_Score_Group/DM_Score_Title").GetComponent(typeof(TextMesh))).text = "SCORE";
            ((TextMesh)deathElements.Find("DM_Newgame/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!j";
            ((TextMesh)deathElements.Find("DM_Newgame/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "ouer\n{_}";
            ((TextMesh)deathElements.Find("DM_Newgame/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Positions the three parts of the endless new-game button on the death menu, whose
            // strings were set just before this line.
            position = deathElements.Find("DM_Newgame/Endless/Text_1").localPosition;
            position.x = -4f;
            deathElements.Find("DM_Newgame/Endless/Text_1").localPosition = position;
            position = deathElements.Find("DM_Newgame/Endless/Text_2").localPosition;
            position.x = 0.15f;
            deathElements.Find("DM_Newgame/Endless/Text_2").localPosition = position;
            position = deathElements.Find("DM_Newgame/Endless/Text_3").localPosition;
            position.x = 4.33f;
            deathElements.Find("DM_Newgame/Endless/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Newgame/Story/Text_1").GetComponent(typeof(TextMesh))).text = "R           \"";
            ((TextMesh)deathElements.Find("DM_Newgame/Story/Text_2").GetComponent(typeof(TextMesh))).text = "EPRENDRE\n{_____}";
            ((TextMesh)deathElements.Find("DM_Newgame/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // The three story new-game parts use these x values. Text_3 is placed at -2.82,
            // between Text_1 at -3.23 and Text_2 at 4.41.
            position = deathElements.Find("DM_Newgame/Story/Text_1").localPosition;
            position.x = -3.23f;
            deathElements.Find("DM_Newgame/Story/Text_1").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story/Text_2").localPosition;
            position.x = 4.41f;
            deathElements.Find("DM_Newgame/Story/Text_2").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story/Text_3").localPosition;
            position.x = -2.82f;
            deathElements.Find("DM_Newgame/Story/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Newgame/Story_Success/Text_1").GetComponent(typeof(TextMesh))).text = "R           \"";
            ((TextMesh)deathElements.Find("DM_Newgame/Story_Success/Text_2").GetComponent(typeof(TextMesh))).text = "EPRENDRE\n{_____}";
            ((TextMesh)deathElements.Find("DM_Newgame/Story_Success/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // Story_Success receives the same strings and the same three x values as Story in the
            // French branch. Editing one without the other makes the two buttons look different.
            position = deathElements.Find("DM_Newgame/Story_Success/Text_1").localPosition;
            position.x = -3.23f;
            deathElements.Find("DM_Newgame/Story_Success/Text_1").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story_Success/Text_2").localPosition;
            position.x = 4.41f;
            deathElements.Find("DM_Newgame/Story_Success/Text_2").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story_Success/Text_3").localPosition;
            position.x = -2.82f;
            deathElements.Find("DM_Newgame/Story_Success/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Next/Story/Text_1").GetComponent(typeof(TextMesh))).text = "S     \"";
            ((TextMesh)deathElements.Find("DM_Next/Story/Text_2").GetComponent(typeof(TextMesh))).text = "UITE\n{}";
            ((TextMesh)deathElements.Find("DM_Next/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // Places the story next-chapter parts after their strings are set. Text_3 keeps its
            // scene y and z like every other move here.
            position = deathElements.Find("DM_Next/Story/Text_1").localPosition;
            position.x = -2.3f;
            deathElements.Find("DM_Next/Story/Text_1").localPosition = position;
            position = deathElements.Find("DM_Next/Story/Text_2").localPosition;
            position.x = 2.36f;
            deathElements.Find("DM_Next/Story/Text_2").localPosition = position;
            position = deathElements.Find("DM_Next/Story/Text_3").localPosition;
            position.x = -2.1f;
            deathElements.Find("DM_Next/Story/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Stats/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!s";
            ((TextMesh)deathElements.Find("DM_Stats/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "tats\n{_}";
            ((TextMesh)deathElements.Find("DM_Stats/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            ((TextMesh)deathElements.Find("DM_Store/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!m";
            ((TextMesh)deathElements.Find("DM_Store/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "agasin\n{___}";
            ((TextMesh)deathElements.Find("DM_Store/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // The French store label needs wider spacing than the stats button above, whose parts
            // keep their scene positions. These three writes move only the store parts.
            position = deathElements.Find("DM_Store/Endless/Text_1").localPosition;
            position.x = -3.84f;
            deathElements.Find("DM_Store/Endless/Text_1").localPosition = position;
            position = deathElements.Find("DM_Store/Endless/Text_2").localPosition;
            position.x = 2.06f;
            deathElements.Find("DM_Store/Endless/Text_2").localPosition = position;
            position = deathElements.Find("DM_Store/Endless/Text_3").localPosition;
            position.x = 7.15f;
            deathElements.Find("DM_Store/Endless/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Success_Hearts_Group/PM_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "plus";
            ((TextMesh)deathElements.Find("DM_Success_Hearts_Group/PM_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = string.Empty;
            ((TextMesh)postGroup.Find("DM_Post/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!p";
            ((TextMesh)postGroup.Find("DM_Post/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "oster\n{__}";
            ((TextMesh)postGroup.Find("DM_Post/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Positions the post button's three parts after the French strings are written to
            // them.
            position = postGroup.Find("DM_Post/Endless/Text_1").localPosition;
            position.x = -4f;
            postGroup.Find("DM_Post/Endless/Text_1").localPosition = position;
            position = postGroup.Find("DM_Post/Endless/Text_2").localPosition;
            position.x = 1f;
            postGroup.Find("DM_Post/Endless/Text_2").localPosition = position;
            position = postGroup.Find("DM_Post/Endless/Text_3").localPosition;
            position.x = 5.27f;
            postGroup.Find("DM_Post/Endless/Text_3").localPosition = position;
            ((TextMesh)postGroup.Find("DM_Post_Cancel/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!r";
            ((TextMesh)postGroup.Find("DM_Post_Cancel/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "etour\n{__}";
            ((TextMesh)postGroup.Find("DM_Post_Cancel/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // The cancel button under DM_Post_Group gets its own x values, slightly wider than the
            // post button's for Text_2 and Text_3.
            position = postGroup.Find("DM_Post_Cancel/Endless/Text_1").localPosition;
            position.x = -4f;
            postGroup.Find("DM_Post_Cancel/Endless/Text_1").localPosition = position;
            position = postGroup.Find("DM_Post_Cancel/Endless/Text_2").localPosition;
            position.x = 1.2f;
            postGroup.Find("DM_Post_Cancel/Endless/Text_2").localPosition = position;
            position = postGroup.Find("DM_Post_Cancel/Endless/Text_3").localPosition;
            position.x = 5.68f;
            postGroup.Find("DM_Post_Cancel/Endless/Text_3").localPosition = position;
            ((TextMesh)loadScreen.Find("LS_Heading_Group/LS_Heading_1").GetComponent(typeof(TextMesh))).text = "c";
            ((TextMesh)loadScreen.Find("LS_Heading_Group/LS_Heading_2").GetComponent(typeof(TextMesh))).text = "onseils";
            ((TextMesh)loadScreen.Find("LS_NowLoading_Group/LS_NowLoading_Text").GetComponent(typeof(TextMesh))).text = "En cours de chargement";
            ((TextMesh)loadScreen.Find("LS_TapToStart_Group/LS_TapToStart_Text").GetComponent(typeof(TextMesh))).text = "cliquer pour continuer";
            ((TextMesh)hudGroup.Find("HUD_Collection_Notif_Group/HUD_Collection_Notif_Text").GetComponent(typeof(TextMesh))).text = "1     de plus";
            ((TextMesh)hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!s";
            ((TextMesh)hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "auter\n{__}";
            // Only Text_1 and Text_2 of the skip button receive French strings, and only Text_1
            // and Text_3 are moved. Text_3 keeps its scene string and Text_2 its scene x. Reading
            // .transform on the Transform that Find returned changes nothing about the lookup.
            position = hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_1").transform.localPosition;
            position.x = -5.22f;
            hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_1").transform.localPosition = position;
            position = hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_3").transform.localPosition;
            position.x = 4.33f;
            hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_3").transform.localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Currency_Group/PM_Currency_Title").GetComponent(typeof(TextMesh))).text = "SONGES";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Exit/PM_Exit_Text").GetComponent(typeof(TextMesh))).text = ">menu";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Mileage_Group/PM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "DISTANCE";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!r";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "etour\n{__}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Positions the pause-menu endless new-game parts to match the strings written just
            // before this line.
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").localPosition;
            position.x = -3.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").localPosition;
            position.x = 1.45f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").localPosition;
            position.x = 5.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_1").GetComponent(typeof(TextMesh))).text = "R       \"";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_2").GetComponent(typeof(TextMesh))).text = "ETOUR\n{__}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // Moves the three parts of the pause-menu story new-game button.
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_1").localPosition;
            position.x = -3.2f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_2").localPosition;
            position.x = 2.55f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_3").localPosition;
            position.x = -2.7f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_3").localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!r";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "eprendre\n{_____}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // The endless resume button is the only French group that changes more than x. Text_2
            // also gets a new y and a new scale below.
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_1").localPosition;
            position.x = -5.7f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition;
            position.x = 0.14f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition = position;
            // The position is read again after the x write, so it now carries x = 0.14. Setting y
            // then gives (0.14, -3.68, scene z), and the earlier x survives.
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition;
            position.y = -3.68f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_3").localPosition;
            position.x = 5.22f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_3").localPosition = position;
            // localScale is replaced as a whole with (0.16, 0.5, 1), so any scale set in the scene
            // on every axis is discarded. This includes z.
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localScale = new Vector3(0.16f, 0.5f, 1f);
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_1").GetComponent(typeof(TextMesh))).text = "R        \"";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").GetComponent(typeof(TextMesh))).text = "EPRENDRE\n{_____}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // The story resume parts are placed here. Text_1 and Text_3 both end up left of
            // Text_2.
            position = pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_1").localPosition;
            position.x = -6f;
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").localPosition;
            position.x = 0.11f;
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_3").localPosition;
            position.x = -5.5f;
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_3").localPosition = position;
            // Gives the story resume Text_2 the same scale as the endless resume Text_2 above.
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").localScale = new Vector3(0.16f, 0.5f, 1f);
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Score_Group/PM_Score_Title").GetComponent(typeof(TextMesh))).text = "SCORE";
            ((TextMesh)tutGroup.Find("Tut_Text_Group/Tut_TTC_Text").GetComponent(typeof(TextMesh))).text = "CLIQUER POUR CONTINUER";
            ((TextMesh)deathElements.Find("DM_CO_Group/Next").GetComponent(typeof(TextMesh))).text = "SUITE";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_CO/Next").GetComponent(typeof(TextMesh))).text = "SUITE";
            // This block runs after the general French writes, so its strings replace the ones
            // written earlier for the same labels. Moving it above them would let the earlier
            // strings win in story mode. Only text is changed here, and the positions set above
            // still apply.
            if (InGame_Script.Story_Mode)
            {
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Exit/PM_Exit_Text").GetComponent(typeof(TextMesh))).text = "@MENU";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Currency_Group/PM_Currency_Title").GetComponent(typeof(TextMesh))).text = "songes";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Mileage_Group/PM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "distance";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Score_Group/PM_Score_Title").GetComponent(typeof(TextMesh))).text = "score";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_CO/Next").GetComponent(typeof(TextMesh))).text = "suite";
                ((TextMesh)deathElements.Find("DM_Currency_Group/DM_Currency_Title").GetComponent(typeof(TextMesh))).text = "songes";
                ((TextMesh)deathElements.Find("DM_Exit/DM_Exit_Text").GetComponent(typeof(TextMesh))).text = "@MENU";
                ((TextMesh)deathElements.Find("DM_Mileage_Group/DM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "distance";
                ((TextMesh)deathElements.Find("DM_Multiplier_Group/DM_Multiplier_Title").GetComponent(typeof(TextMesh))).text = "multiplicateur";
                ((TextMesh)deathElements.Find("DM_Score_Group/DM_Score_Title").GetComponent(typeof(TextMesh))).text = "score";
                ((TextMesh)deathElements.Find("DM_CO_Group/Next").GetComponent(typeof(TextMesh))).text = "suite";
            }
        }
        else if (Localization.activeLanguage == 2)
        {
            // The Spanish branch follows the same pattern as the French one and covers the same
            // buttons. It also writes the chapter label's Text_3 and gives both DM_GetMore_text2
            // labels a string instead of leaving them empty. Its x values and scales differ from
            // the French ones in several groups.
            print("Spanish Text");
            // This local is scoped to the Spanish branch, separate from the French one. It follows
            // the same read-modify-write rule for localPosition.
            Vector3 position;
            ((TextMesh)deathElements.Find("DM_Chapters/Story/Text_1").GetComponent(typeof(TextMesh))).text = "C         \"";
            ((TextMesh)deathElements.Find("DM_Chapters/Story/Text_2").GetComponent(typeof(TextMesh))).text = "APITULO\n{___}";
            ((TextMesh)deathElements.Find("DM_Chapters/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            ((TextMesh)deathElements.Find("DM_Currency_Group/DM_Currency_Title").GetComponent(typeof(TextMesh))).text = "SUENO";
            ((TextMesh)deathElements.Find("DM_Exit/DM_Exit_Text").GetComponent(typeof(TextMesh))).text = ">menu";
            ((TextMesh)deathElements.Find("DM_Failed_Hearts_Group/DM_Failed_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "obten";
            ((TextMesh)deathElements.Find("DM_Failed_Hearts_Group/DM_Failed_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = "mas";
            ((TextMesh)deathElements.Find("DM_Mileage_Group/DM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "DISTANCIA";
            ((TextMesh)deathElements.Find("DM_Multiplier_Group/DM_Multiplier_Title").GetComponent(typeof(TextMesh))).text = "MULTIPLICADOR";
            ((TextMesh)deathElements.Find("DM_Score_Group/DM_Score_Title").GetComponent(typeof(TextMesh))).text = "PUNTAJE";
            ((TextMesh)deathElements.Find("DM_Newgame/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!j";
            ((TextMesh)deathElements.Find("DM_Newgame/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "uega\n{_}";
            ((TextMesh)deathElements.Find("DM_Newgame/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Places the endless new-game parts of the death menu for the Spanish strings written
            // just before this line.
            position = deathElements.Find("DM_Newgame/Endless/Text_1").localPosition;
            position.x = -4f;
            deathElements.Find("DM_Newgame/Endless/Text_1").localPosition = position;
            position = deathElements.Find("DM_Newgame/Endless/Text_2").localPosition;
            position.x = 0.24f;
            deathElements.Find("DM_Newgame/Endless/Text_2").localPosition = position;
            position = deathElements.Find("DM_Newgame/Endless/Text_3").localPosition;
            position.x = 4.13f;
            deathElements.Find("DM_Newgame/Endless/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Newgame/Story/Text_1").GetComponent(typeof(TextMesh))).text = "R           \"";
            ((TextMesh)deathElements.Find("DM_Newgame/Story/Text_2").GetComponent(typeof(TextMesh))).text = "EANUDAR\n{____}";
            ((TextMesh)deathElements.Find("DM_Newgame/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // The story new-game parts reuse the French x values of -3.23, 4.41 and -2.82 with the
            // Spanish strings.
            position = deathElements.Find("DM_Newgame/Story/Text_1").localPosition;
            position.x = -3.23f;
            deathElements.Find("DM_Newgame/Story/Text_1").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story/Text_2").localPosition;
            position.x = 4.41f;
            deathElements.Find("DM_Newgame/Story/Text_2").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story/Text_3").localPosition;
            position.x = -2.82f;
            deathElements.Find("DM_Newgame/Story/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Newgame/Story_Success/Text_1").GetComponent(typeof(TextMesh))).text = "R          \"";
            ((TextMesh)deathElements.Find("DM_Newgame/Story_Success/Text_2").GetComponent(typeof(TextMesh))).text = "EANUDAR\n{____}";
            ((TextMesh)deathElements.Find("DM_Newgame/Story_Success/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // In Spanish, Story_Success differs from Story: its Text_2 sits at x 3.8 instead of
            // 4.41 and is rescaled below.
            position = deathElements.Find("DM_Newgame/Story_Success/Text_1").localPosition;
            position.x = -3.23f;
            deathElements.Find("DM_Newgame/Story_Success/Text_1").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story_Success/Text_2").localPosition;
            position.x = 3.8f;
            deathElements.Find("DM_Newgame/Story_Success/Text_2").localPosition = position;
            position = deathElements.Find("DM_Newgame/Story_Success/Text_3").localPosition;
            position.x = -2.82f;
            deathElements.Find("DM_Newgame/Story_Success/Text_3").localPosition = position;
            // The whole scale of Story_Success Text_2 is replaced with (0.2, 0.69, 1).
            deathElements.Find("DM_Newgame/Story_Success/Text_2").localScale = new Vector3(0.2f, 0.69f, 1f);
            ((TextMesh)deathElements.Find("DM_Next/Story/Text_1").GetComponent(typeof(TextMesh))).text = "S          \"";
            ((TextMesh)deathElements.Find("DM_Next/Story/Text_2").GetComponent(typeof(TextMesh))).text = "IGUIENTE\n{____}";
            ((TextMesh)deathElements.Find("DM_Next/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // The next-chapter parts are placed first. Then Text_2 gets the same (0.2, 0.69, 1)
            // scale as the Story_Success Text_2 above.
            position = deathElements.Find("DM_Next/Story/Text_1").localPosition;
            position.x = -3.65f;
            deathElements.Find("DM_Next/Story/Text_1").localPosition = position;
            position = deathElements.Find("DM_Next/Story/Text_2").localPosition;
            position.x = 2.79f;
            deathElements.Find("DM_Next/Story/Text_2").localPosition = position;
            position = deathElements.Find("DM_Next/Story/Text_3").localPosition;
            position.x = -3.08f;
            deathElements.Find("DM_Next/Story/Text_3").localPosition = position;
            // This overwrites the next-chapter Text_2 scale completely, including z, after its x
            // has been moved.
            deathElements.Find("DM_Next/Story/Text_2").localScale = new Vector3(0.2f, 0.69f, 1f);
            ((TextMesh)deathElements.Find("DM_Stats/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!s";
            ((TextMesh)deathElements.Find("DM_Stats/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "tats\n{_}";
            ((TextMesh)deathElements.Find("DM_Stats/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            ((TextMesh)deathElements.Find("DM_Store/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!t";
            ((TextMesh)deathElements.Find("DM_Store/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "ienda\n{__}";
            ((TextMesh)deathElements.Find("DM_Store/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // The Spanish store button starts further right than the French one: -2.48 against
            // -3.84 for Text_1.
            position = deathElements.Find("DM_Store/Endless/Text_1").localPosition;
            position.x = -2.48f;
            deathElements.Find("DM_Store/Endless/Text_1").localPosition = position;
            position = deathElements.Find("DM_Store/Endless/Text_2").localPosition;
            position.x = 2.06f;
            deathElements.Find("DM_Store/Endless/Text_2").localPosition = position;
            position = deathElements.Find("DM_Store/Endless/Text_3").localPosition;
            position.x = 6.23f;
            deathElements.Find("DM_Store/Endless/Text_3").localPosition = position;
            ((TextMesh)deathElements.Find("DM_Success_Hearts_Group/PM_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "obten";
            ((TextMesh)deathElements.Find("DM_Success_Hearts_Group/PM_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = "mas";
            ((TextMesh)postGroup.Find("DM_Post/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!p";
            ((TextMesh)postGroup.Find("DM_Post/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "ublica{\n}";
            ((TextMesh)postGroup.Find("DM_Post/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Places the post button parts for the Spanish string set just before this line.
            position = postGroup.Find("DM_Post/Endless/Text_1").localPosition;
            position.x = -4.85f;
            postGroup.Find("DM_Post/Endless/Text_1").localPosition = position;
            position = postGroup.Find("DM_Post/Endless/Text_2").localPosition;
            position.x = 0.58f;
            postGroup.Find("DM_Post/Endless/Text_2").localPosition = position;
            position = postGroup.Find("DM_Post/Endless/Text_3").localPosition;
            position.x = 5.82f;
            postGroup.Find("DM_Post/Endless/Text_3").localPosition = position;
            ((TextMesh)postGroup.Find("DM_Post_Cancel/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!a";
            ((TextMesh)postGroup.Find("DM_Post_Cancel/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "tras{\n}";
            ((TextMesh)postGroup.Find("DM_Post_Cancel/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Places the post-cancel button parts with their own Spanish x values.
            position = postGroup.Find("DM_Post_Cancel/Endless/Text_1").localPosition;
            position.x = -4.75f;
            postGroup.Find("DM_Post_Cancel/Endless/Text_1").localPosition = position;
            position = postGroup.Find("DM_Post_Cancel/Endless/Text_2").localPosition;
            position.x = 0.82f;
            postGroup.Find("DM_Post_Cancel/Endless/Text_2").localPosition = position;
            position = postGroup.Find("DM_Post_Cancel/Endless/Text_3").localPosition;
            position.x = 5.84f;
            postGroup.Find("DM_Post_Cancel/Endless/Text_3").localPosition = position;
            ((TextMesh)loadScreen.Find("LS_Heading_Group/LS_Heading_1").GetComponent(typeof(TextMesh))).text = "c";
            ((TextMesh)loadScreen.Find("LS_Heading_Group/LS_Heading_2").GetComponent(typeof(TextMesh))).text = "onsejo";
            ((TextMesh)loadScreen.Find("LS_NowLoading_Group/LS_NowLoading_Text").GetComponent(typeof(TextMesh))).text = "Cargando";
            ((TextMesh)loadScreen.Find("LS_TapToStart_Group/LS_TapToStart_Text").GetComponent(typeof(TextMesh))).text = "Pulsa para continuar";
            ((TextMesh)hudGroup.Find("HUD_Collection_Notif_Group/HUD_Collection_Notif_Text").GetComponent(typeof(TextMesh))).text = "1     cristales mas";
            ((TextMesh)hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!o";
            ((TextMesh)hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "mitir\n{_}";
            // As in the French branch, only Text_1 and Text_2 of the skip button get strings, and
            // only Text_1 and Text_3 are moved.
            position = hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_1").transform.localPosition;
            position.x = -4.9f;
            hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_1").transform.localPosition = position;
            position = hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_3").transform.localPosition;
            position.x = 4.17f;
            hudMain.Find("HUD_SecondWind/SW_GroupToDisappear/SW_Skip/Endless/Text_3").transform.localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Currency_Group/PM_Currency_Title").GetComponent(typeof(TextMesh))).text = "SUENO";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Exit/PM_Exit_Text").GetComponent(typeof(TextMesh))).text = ">menu";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Mileage_Group/PM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "DISTANCIA";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!a";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "tras\n{_}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // Pause-menu endless new-game positions. The x values are the same as the French ones
            // even though the strings differ.
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").localPosition;
            position.x = -3.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").localPosition;
            position.x = 1.45f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").localPosition;
            position.x = 5.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Endless/Text_3").localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_1").GetComponent(typeof(TextMesh))).text = "A     \"";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_2").GetComponent(typeof(TextMesh))).text = "TRAS\n{_}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // Places the pause-menu story new-game parts for the Spanish strings.
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_1").localPosition;
            position.x = -3f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_2").localPosition;
            position.x = 1.7f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_3").localPosition;
            position.x = -2.75f;
            pauseMenu.Find("PM_Elements/PM_Newgame/Story/Text_3").localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_1").GetComponent(typeof(TextMesh))).text = "!c";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").GetComponent(typeof(TextMesh))).text = "ontinua\n{____}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_3").GetComponent(typeof(TextMesh))).text = "!";
            // The endless resume group again changes x, then y, then scale of Text_2, following
            // the French sequence.
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_1").localPosition;
            position.x = -3.81f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition;
            position.x = 1f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition = position;
            // Reading back after the x write keeps x = 1, so Text_2 ends at (1, -3.3, scene z).
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition;
            position.y = -3.3f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_3").localPosition;
            position.x = 5.15f;
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_3").localPosition = position;
            // Replaces the endless resume Text_2 scale with the same (0.16, 0.5, 1) used in
            // French.
            pauseMenu.Find("PM_Elements/PM_Resume/Endless/Text_2").localScale = new Vector3(0.16f, 0.5f, 1f);
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_1").GetComponent(typeof(TextMesh))).text = "C         \"";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").GetComponent(typeof(TextMesh))).text = "ONTINUA\n{___}";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_3").GetComponent(typeof(TextMesh))).text = "\"";
            // Text_1 and Text_3 of the story resume button both go to x = -7, and Text_2 goes to
            // -0.23. Unlike French, no scale is set on this Text_2.
            position = pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_1").localPosition;
            position.x = -7f;
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_1").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").localPosition;
            position.x = -0.23f;
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_2").localPosition = position;
            position = pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_3").localPosition;
            position.x = -7f;
            pauseMenu.Find("PM_Elements/PM_Resume/Story/Text_3").localPosition = position;
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_Score_Group/PM_Score_Title").GetComponent(typeof(TextMesh))).text = "PUNTAJE";
            ((TextMesh)tutGroup.Find("Tut_Text_Group/Tut_TTC_Text").GetComponent(typeof(TextMesh))).text = "PULSA PARA CONTINUAR";
            ((TextMesh)deathElements.Find("DM_CO_Group/Next").GetComponent(typeof(TextMesh))).text = "SIGUIENTE";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_CO/Next").GetComponent(typeof(TextMesh))).text = "SIGUIENTE";
            ((TextMesh)deathElements.Find("DM_CO_Group/Next").GetComponent(typeof(TextMesh))).text = "SIGUIENTE";
            ((TextMesh)pauseMenu.Find("PM_Elements/PM_CO/Next").GetComponent(typeof(TextMesh))).text = "SIGUIENTE";
            // As in French, this runs last so its story-mode strings replace the general Spanish
            // ones for the same labels. The two currency titles written here are different
            // strings.
            if (InGame_Script.Story_Mode)
            {
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Exit/PM_Exit_Text").GetComponent(typeof(TextMesh))).text = "@MENU";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Currency_Group/PM_Currency_Title").GetComponent(typeof(TextMesh))).text = "sueño";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Mileage_Group/PM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "distancia";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_Score_Group/PM_Score_Title").GetComponent(typeof(TextMesh))).text = "puntaje";
                ((TextMesh)pauseMenu.Find("PM_Elements/PM_CO/Next").GetComponent(typeof(TextMesh))).text = "siguiente";
                ((TextMesh)deathElements.Find("DM_Currency_Group/DM_Currency_Title").GetComponent(typeof(TextMesh))).text = "sueno";
                ((TextMesh)deathElements.Find("DM_Exit/DM_Exit_Text").GetComponent(typeof(TextMesh))).text = "@MENU";
                ((TextMesh)deathElements.Find("DM_Mileage_Group/DM_Mileage_Title").GetComponent(typeof(TextMesh))).text = "distancia";
                ((TextMesh)deathElements.Find("DM_Multiplier_Group/DM_Multiplier_Title").GetComponent(typeof(TextMesh))).text = "multiplicador";
                ((TextMesh)deathElements.Find("DM_Score_Group/DM_Score_Title").GetComponent(typeof(TextMesh))).text = "puntaje";
                ((TextMesh)deathElements.Find("DM_CO_Group/Next").GetComponent(typeof(TextMesh))).text = "siguiente";
            }
        }
    }

    /// <summary>
    /// Has no body, so calling it has no effect.
    /// </summary>
    public virtual void Main()
    {
    }
}
