/*
 * Shows a pop-up that suggests one shop item, with Shop and Later buttons. Start loads the
 * localized titles and bodies and hides every item icon and title. It then collects the eligible
 * item numbers through SetNumbersToDisplay and AddToNumbersToDisplay. If none qualify, it clears
 * InGame_Script's SPM_Flag and destroys the pop-up; otherwise GetRandomNumber draws an item, and
 * SetItem and SetText show its icon, title and category message. OnGUI then lays invisible buttons
 * over the two button objects, and every exit clears SPM_Flag and destroys the object; Shop also
 * opens the shop on the item's category.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopPromo_Script : MonoBehaviour
{
    public Texture2D Transparent_Tex;
    /// <summary>
    /// Built in Start as a new style whose only set state is active, copied from the inspector's
    /// ButtonsGUIStyleState.
    /// </summary>
    private GUIStyle ButtonsGUIStyle;
    public GUIStyleState ButtonsGUIStyleState;
    private InGame_Script InGame_Script_H;
    /// <summary>
    /// Index 0 is the Shop button object and index 1 the Later button; SPM_GUI places and sizes its
    /// clickable rectangles from these two transforms.
    /// </summary>
    private Transform[] SPM_Buttons_T;
    private Camera Cam_cam;
    private SoundManager_Script SM_Script_H;
    private AudioSource Button_Tap_Sound_AS;
    /// <summary>
    /// Every item number the pop-up can show. Each needs children SM_Item_&lt;n&gt; and
    /// SM_Item_Title_&lt;n&gt; under the icon and title groups, because SetIconsTransforms and
    /// SetItem find them by that name.
    /// </summary>
    private int[] ItemsNumbers;
    /// <summary>
    /// Parallel to ItemsNumbers: the 1-based category at the same index, which selects the message
    /// texts and the shop tab to open.
    /// </summary>
    private int[] ItemsCategories;
    /// <summary>
    /// Item numbers that passed SetNumbersToDisplay, in ItemsNumbers order; GetRandomNumber draws
    /// from this list.
    /// </summary>
    private int[] NumbersToDisplay;
    private int ItemNumber;
    private int ItemCategoryNumber;
    /// <summary>
    /// Count of leading ItemsNumbers entries checked against price and ownership. With 28 these are
    /// items 1–8 and 11–30; the last two entries, 100 and 101, are added without those checks.
    /// </summary>
    private int MaxActualNumbersLimit;
    private string[] MessageBodyArray;
    private string[] MessageTitleArray;
    /// <summary>
    /// Defaults only; Start overwrites ItemNumber and ItemCategoryNumber with the drawn item before
    /// SetItem and SetText read them.
    /// </summary>
    public ShopPromo_Script()
    {
        ItemNumber = 1;
        ItemCategoryNumber = 1;
        MaxActualNumbersLimit = 28;
    }

    public virtual void Start()
    {
        ButtonsGUIStyle = new GUIStyle();
        ButtonsGUIStyle.active = ButtonsGUIStyleState;
        // Needs scene objects named Ball, HUD_Camera and Sound_Manager that carry these
        // components.
        InGame_Script_H = (InGame_Script) GameObject.Find("Ball").GetComponent(typeof(InGame_Script));
        Cam_cam = (Camera) GameObject.Find("HUD_Camera").GetComponent(typeof(Camera));
        SM_Script_H = (SoundManager_Script) GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script));
        SPM_Buttons_T = new Transform[2];
        SPM_Buttons_T[0] = transform.Find("Shop");
        SPM_Buttons_T[1] = transform.Find("Later");
        // These empty arrays stay in use, with every entry null, when activeLanguage is not 0, 1
        // or 2, since no branch below replaces them.
        MessageTitleArray = new string[5];
        MessageBodyArray = new string[5];
        Vector3 position;
        // In every language the fourth title and body are the worlds' (category 4, items 29 and 30)
        // and the fifth the orb packs' (category 5), the order of the shop tabs they open.
        if (Localization.activeLanguage == 0)
        {
            MessageTitleArray = new string[]{"Have you tried\nthe shop?", 
            "Need a little help?", "Want to try on a\ndifferent helmet?", 
            "Unlock a complete\nnew world!", "Need more orbs?"};
            MessageBodyArray = new string[]{"The shop has many powerups that\nyou can use to help in your quest to\nbe the best Dream chaser this side\nof the heavens.\nSo what are you waiting for?", 
            "Utilites help you better endure this\nhazardous terrain.\nGo to the shop to see if you can find\nanything that suits your needs.", 
            "You can try on many different\nhelmets, armors and boots at the shop.\nGo to the shop to see if you can find\nanything that suits your taste.", 
            "whole new worlds await you.\nGo to the shop and choose from the \navailable worlds.", 
            "Head over to the Shop and buy any\none of the many Dream orb packs,\nand don't let those prices bother you\nagain in your quest to be the best\ndream chaser this side of the heavens."};
            ((TextMesh) SPM_Buttons_T[0].Find("Shop/Text_1").GetComponent(typeof(TextMesh))).text = "shop";
            ((TextMesh) SPM_Buttons_T[1].Find("Later/Text_1").GetComponent(typeof(TextMesh))).text = "later";
        }
        else if (Localization.activeLanguage == 1)
        {

            MessageTitleArray = new string[]{"avez-vous essayé\nla boutique?", "Avez-vous besoin \nd'un peu d'aide?", 
            "Voulez-vous essayer\n un autre casque?", "Déverrouillez un \nnouveau monde complet!", 
            "Avez-vous besoin \nde plus d'orbes?"};
            MessageBodyArray = new string[]{"La boutique présente de nombreux\npower-ups que vous pouvez utiliser\npour aider dans votre quête pour\nêtre le meilleur Dream Chaser ce\ncôté du ciel. Alors attendez-vous\npour quoi?", 
            "Utilitaires vous aider à mieux\nsupporter ce terrain dangereux. Allez\nà la boutique pour voir si vous\npouvez trouver quelque chose qui\nconvient à vos besoins.", 
            "Vous pouvez essayer plusieurs\ncasques différents, armures et des\nbottes à la boutique.Allez à la\nboutique pour voir si vous pouvez\ntrouver quelque chose qui convient\nà votre goût.", 
            "Ensemble de nouveaux mondes vous\nattendent. Allez à la boutique et choisis\ndes mondes disponibles.", 
            "Rendez-vous sur la boutique et\nacheter tout l'un des nombreux packs\nd'orbe de rêve, et ne laissez pas\nces prix vous déranger dans votre\nquête pour être le meilleur chasseur\nde rêve ce côté du ciel"};
            ((TextMesh) SPM_Buttons_T[0].Find("Shop/Text_1").GetComponent(typeof(TextMesh))).text = "magasin";
            // For French the Shop label and both Shop brackets get fixed world x values through
            // position, and the Later brackets likewise; y and z are kept.
            position = SPM_Buttons_T[0].Find("Shop/Text_1").position;
            position.x = 5.5f;
            SPM_Buttons_T[0].Find("Shop/Text_1").position = position;
            position = SPM_Buttons_T[0].Find("Shop/Text_braket_L").position;
            position.x = -16f;
            SPM_Buttons_T[0].Find("Shop/Text_braket_L").position = position;
            position = SPM_Buttons_T[0].Find("Shop/Text_braket_R").position;
            position.x = 28f;
            SPM_Buttons_T[0].Find("Shop/Text_braket_R").position = position;
            ((TextMesh) SPM_Buttons_T[1].Find("Later/Text_1").GetComponent(typeof(TextMesh))).text = "ensuite";
            position = SPM_Buttons_T[1].Find("Later/Text_braket_L").position;
            position.x = -21.26f;
            SPM_Buttons_T[1].Find("Later/Text_braket_L").position = position;
            position = SPM_Buttons_T[1].Find("Later/Text_braket_R").position;
            position.x = 22.5f;
            SPM_Buttons_T[1].Find("Later/Text_braket_R").position = position;
        }
        else if (Localization.activeLanguage == 2)
        {

            MessageTitleArray = new string[]{"Has probado la\ntienda?", "Necesita un poco \nde ayuda?", "Quieres probar un \ncasco diferente?", 
            "Abre un mundo \ncompletamente nuevo!", "Necesita más orbes?"};
            MessageBodyArray = new string[]{"La tienda tiene muchos aumentos\nque puedes utilizar para ayuda en tu \nbúsqueda de ser el mejor cazador de \nsueños de este lado de los cielo. \nQué estás esperando?", 
            "Utilidades te ayudan a soportar \neste terreno peligroso. Ve a la tienda \npara ver si puedes encontrar algo que \nse adapte a tus necesidades.", 
            "Puedes probar de muchos diferentes \ncascos, armaduras y botas en la tienda. \nVe a la tienda para ver si puedes \nencontrar algo que se adapte a tu gusto.", 
            "Mundos completamente nuevos te\nesperan. Ve a la tienda y elije entre\nlos mundos disponibles.", 
            "Dirígete a la tienda y compra cualquiera\nde los muchos paquetes de orbes de \nsueños, y no dejes que esos precios \nte molesten de nuevo en tu búsqueda \nde ser el mejor cazador de sueños de \neste lado del cielo."};
            ((TextMesh) SPM_Buttons_T[0].Find("Shop/Text_1").GetComponent(typeof(TextMesh))).text = "tienda";
            // For Spanish the fixed x values are set in local space through localPosition, and
            // only on the brackets; the labels keep their place.
            position = SPM_Buttons_T[0].Find("Shop/Text_braket_L").localPosition;
            position.x = -18.41f;
            SPM_Buttons_T[0].Find("Shop/Text_braket_L").localPosition = position;
            position = SPM_Buttons_T[0].Find("Shop/Text_braket_R").localPosition;
            position.x = 19.7f;
            SPM_Buttons_T[0].Find("Shop/Text_braket_R").localPosition = position;
            ((TextMesh) SPM_Buttons_T[1].Find("Later/Text_1").GetComponent(typeof(TextMesh))).text = "después";
            position = SPM_Buttons_T[1].Find("Later/Text_braket_L").localPosition;
            position.x = -18.7f;
            SPM_Buttons_T[1].Find("Later/Text_braket_L").localPosition = position;
            position = SPM_Buttons_T[1].Find("Later/Text_braket_R").localPosition;
            position.x = 20f;
            SPM_Buttons_T[1].Find("Later/Text_braket_R").localPosition = position;
        }

        // ItemsNumbers and ItemsCategories must keep the same length and order, since
        // GetRandomNumber returns one index used in both. For example, index 7 is item 8 in
        // category 2, and index 26 is item 29 in category 4.
        ItemsNumbers = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 13, 14, 15, 16, 
        17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 100, 101};
        ItemsCategories = new int[]{1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 3, 3, 3, 3, 3, 
        3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4, 5, 5};
        // Hides every item first, so that SetItem later brings back only the drawn one.
        SetIconsTransforms();
        // Reset to empty, because AddToNumbersToDisplay only ever grows this array.
        NumbersToDisplay = new int[0];
        // With no affordable, unowned item, the pop-up removes itself at once and clears SPM_Flag,
        // as every other exit does.
        if (!SetNumbersToDisplay())
        {
            InGame_Script_H.SPM_Flag = false;
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            // The pop-up is moved to local y = -1.5 only once it has an item to show.
            position = transform.localPosition;
            position.y = -1.5f;
            transform.localPosition = position;
            // The returned index serves both parallel arrays.
            int itemIndex = GetRandomNumber();
            ItemNumber = ItemsNumbers[itemIndex];
            ItemCategoryNumber = ItemsCategories[itemIndex];
            SetItem();
            SetText();
        }
    }

    /// <summary>
    /// Draws in two stages, so each category with at least one eligible item is equally likely
    /// whatever its size: first a category, then one of its items. It then maps that item back to
    /// its ItemsNumbers index. The ranges used here (1–7, 8–12, 13–28, 29–30, 100–101) match the
    /// ItemsCategories values 1 to 5.
    /// </summary>
    private int GetRandomNumber()
    {
        int i = 0;
        int number = 0;
        // Holds the count of eligible items per category; index 0 is category 1.
        int[] categoryCounts = new int[5];
        for (i = 0; i < NumbersToDisplay.Length; i++)
        {
            number = NumbersToDisplay[i];
            if (number >= 1 && number <= 7)
                categoryCounts[0] = categoryCounts[0] + 1;
            else if (number >= 8 && number <= 12)
                categoryCounts[1] = categoryCounts[1] + 1;
            else if (number >= 13 && number <= 28)
                categoryCounts[2] = categoryCounts[2] + 1;
            else if (number >= 29 && number <= 30)
                categoryCounts[3] = categoryCounts[3] + 1;
            else if (number >= 100 && number <= 101)
                categoryCounts[4] = categoryCounts[4] + 1;
        }
        for (i = 0; i < categoryCounts.Length; i++)
            MonoBehaviour.print("tempCat : " + i + " : " + categoryCounts[i]);
        // This is one more than the number of non-empty categories, because integer Random.Range
        // excludes its upper bound. With only categories 1 and 5 non-empty it is 3, so the draw
        // below is 1 or 2.
        int maxCategoryNumber = 1;
        for (i = 0; i < categoryCounts.Length; i++)
            if (categoryCounts[i] != 0)
                maxCategoryNumber++;
        MonoBehaviour.print("MaxCategoryNumber : " + maxCategoryNumber);
        int randomValue = UnityEngine.Random.Range(1, maxCategoryNumber);
        MonoBehaviour.print("tempRandom : " + randomValue);
        int categoryNumber = randomValue;
        // Turns the draw into the 1-based number of the draw-th non-empty category: each empty
        // category passed raises categoryNumber, and each non-empty one lowers randomValue. With
        // counts {3,0,0,0,2} and a draw of 2, index 0 drops randomValue to 1, indices 1–3 raise
        // categoryNumber from 2 to 5, and index 4 drops randomValue to 0, so category 5 is chosen.
        for (i = 0; i < categoryCounts.Length; i++)
        {
            if (categoryCounts[i] == 0)
                categoryNumber++;
            else
                randomValue--;
            if (randomValue == 0)
            {
                break;
            }
        }

        int categoryIndex = categoryNumber - 1;
        MonoBehaviour.print("CategoryNumber : " + categoryIndex);
        MonoBehaviour.print("MAXNUMBER\t : " + categoryCounts[categoryIndex]);
        // Picks the item's position within the chosen category, from 0 to its count minus one. The
        // count is above 0 here, since the walk above only stops on a non-empty category.
        randomValue = UnityEngine.Random.Range(0, categoryCounts[categoryIndex]);
        MonoBehaviour.print("tempRandom : " + randomValue);
        int displayIndex = 1;
        // Walks NumbersToDisplay, counting down only on items of the chosen category, and stops on
        // the one that takes randomValue below 0. With the list [2, 100, 101], category 5 and a
        // draw of 1, item 100 brings it to 0 and item 101 to -1, so displayIndex is 2.
        for (i = 0; i < NumbersToDisplay.Length; i++)
        {
            number = NumbersToDisplay[i];
            if (number >= 1 && number <= 7 && categoryIndex == 0)
                randomValue--;
            else if (number >= 8 && number <= 12 && categoryIndex == 1)
                randomValue--;
            else if (number >= 13 && number <= 28 && categoryIndex == 2)
                randomValue--;
            else if (number >= 29 && number <= 30 && categoryIndex == 3)
                randomValue--;
            else if (number >= 100 && number <= 101 && categoryIndex == 4)
                randomValue--;
            if (randomValue < 0)
            {
                displayIndex = i;
                break;
            }
        }

        MonoBehaviour.print("FinalNumber : " + displayIndex);
        // An index past the list's end is replaced by a random position in the whole list.
        if (displayIndex >= NumbersToDisplay.Length)
            displayIndex = UnityEngine.Random.Range(0, NumbersToDisplay.Length);
        MonoBehaviour.print("FinalNumber : " + displayIndex);
        int itemIndex = 0;
        // Maps the item number back to its ItemsNumbers index, which also indexes ItemsCategories;
        // itemIndex stays 0 if no entry matches.
        for (i = 0; i < ItemsNumbers.Length; i++)
            if (NumbersToDisplay[displayIndex] == ItemsNumbers[i])
            {
                itemIndex = i;
                break;
            }
        return itemIndex;
    }

    /// <summary>
    /// Moves every item's icon and title to local y = 1000, keeping x and z, so only the one
    /// SetItem returns to y = 0 sits in its place.
    /// </summary>
    private void SetIconsTransforms()
    {
        int number = 0;
        for (int i = 0; i < ItemsNumbers.Length; i++)
        {
            number = ItemsNumbers[i];
            Transform icon = transform.Find("SM_Item_Icon_Group/SM_Item_" + number);
            Vector3 position = icon.localPosition;
            position.y = 1000f;
            icon.localPosition = position;
            Transform title = transform.Find("SM_Item_Title_Group/SM_Item_Title_" + number);
            position = title.localPosition;
            position.y = 1000f;
            title.localPosition = position;
        }
    }

    /// <summary>
    /// Adds, in ItemsNumbers order, each of the first MaxActualNumbersLimit items that the player
    /// can pay for with Current_Currency and does not already own. Each group reads its own price
    /// array with its own offset: upgrades at number - 1, utilities at number - 8, costumes at
    /// number - 13, and worlds at 0 or 1. It returns false when none of them qualified.
    /// </summary>
    private bool SetNumbersToDisplay()
    {
        int i = 0;
        int number = 0;
        for (i = 0; i < MaxActualNumbersLimit; i++)
        {
            number = ItemsNumbers[i];
            // Items 1–3 qualify only at orb level 0; items 4–7 qualify below level 2.
            if (number >= 1 && number <= 3)
            {
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_upgrades[number - 1] && 
                Game_Controller_Script.CurrentOrbLevels[number - 1] < 1)
                    AddToNumbersToDisplay(number);
            }
            else if (number >= 4 && number <= 7)
            {
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_upgrades[number - 1] && 
                Game_Controller_Script.CurrentOrbLevels[number - 1] < 2)
                    AddToNumbersToDisplay(number);
            }
            else if (number >= 8 && number <= 10)
            {
                // Only item 8 reaches this branch, since 9 and 10 are not in ItemsNumbers; it uses
                // utility price 0 and OTUI[4].
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_utility[number - 8] && 
                Game_Controller_Script.OTUI[4] < 1)
                    AddToNumbersToDisplay(number);
            }
            else if (number == 11)
            {
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_utility[number - 8] && 
                Game_Controller_Script.OTUI[5] < 1)
                    AddToNumbersToDisplay(number);
            }
            else if (number == 12)
            {
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_utility[number - 8] && 
                !Game_Controller_Script.Wings_bought)
                    AddToNumbersToDisplay(number);
            }
            else if (number >= 13 && number <= 28)
            {
                // Costumes 13–15 read ownership from costumes_buy_list at the item number itself.
                // The others read it at number - 16, so item 16 reads index 0 and item 28 reads
                // index 12.
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_costume[number - 13])
                    if (number >= 13 && number <= 15)
                    {
                        if (!Game_Controller_Script.costumes_buy_list[number])
                            AddToNumbersToDisplay(number);
                    }
                    else if (!Game_Controller_Script.costumes_buy_list[number - 16])
                        AddToNumbersToDisplay(number);
            }
            else if (number == 29)
            {
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_Worlds[0] && 
                !Game_Controller_Script.worldUnlockList[0])
                    AddToNumbersToDisplay(number);
            }
            else if (number == 30)
                if (Game_Controller_Script.Current_Currency >= 
                Shop_Script.PriceInCurrency_Worlds[1] && 
                !Game_Controller_Script.worldUnlockList[1])
                    AddToNumbersToDisplay(number);
        }
        bool found;
        // The orb-pack entries are added only when at least one priced item qualified, so they
        // never open the pop-up on their own.
        if (NumbersToDisplay.Length == 0)
            found = false;
        else
        {
            // Item 101 is always added; item 100 is added only while DreamMaker_Enabled is false.
            for (i = MaxActualNumbersLimit; i < ItemsNumbers.Length; i++)
            {
                number = ItemsNumbers[i];
                if (number == 100)
                {
                    if (!Game_Controller_Script.DreamMaker_Enabled)
                        AddToNumbersToDisplay(number);
                }
                else
                    AddToNumbersToDisplay(number);
            }
            found = true;
        }
        return found;
    }

    /// <summary>
    /// Brings the drawn item's icon and title back to local y = 0. It relies on SetIconsTransforms
    /// having moved all the others away.
    /// </summary>
    private void SetItem()
    {
        Transform icon = transform.Find("SM_Item_Icon_Group/SM_Item_" + ItemNumber);
        Vector3 position = icon.localPosition;
        position.y = 0f;
        icon.localPosition = position;
        Transform title = transform.Find("SM_Item_Title_Group/SM_Item_Title_" + ItemNumber);
        position = title.localPosition;
        position.y = 0f;
        title.localPosition = position;
    }

    /// <summary>
    /// Category numbers 1–5 index the message arrays at 0–4, so the title and body follow the
    /// item's category rather than the item itself.
    /// </summary>
    private void SetText()
    {
        ((TextMesh) transform.Find("SPM_MsgBody_Text").GetComponent(typeof(TextMesh))).text =
        MessageBodyArray[ItemCategoryNumber - 1];
        ((TextMesh) transform.Find("SPM_MsgBody_Title").GetComponent(typeof(TextMesh))).text =
        MessageTitleArray[ItemCategoryNumber - 1];
    }

    /// <summary>
    /// Appends by copying into an array one element longer, so insertion order is kept; duplicates
    /// are not filtered.
    /// </summary>
    private void AddToNumbersToDisplay(int itemNumber)
    {
        int i = 0;
        if (NumbersToDisplay.Length == 0)
        {
            NumbersToDisplay = new int[1];
            NumbersToDisplay[0] = itemNumber;
        }
        else
        {
            int[] previous = new int[NumbersToDisplay.Length];
            for (i = 0; i < NumbersToDisplay.Length; i++)
                previous[i] = NumbersToDisplay[i];
            NumbersToDisplay = new int[previous.Length + 1];
            for (i = 0; i < previous.Length; i++)
                NumbersToDisplay[i] = previous[i];
            NumbersToDisplay[NumbersToDisplay.Length - 1] = itemNumber;
        }
    }

    public virtual void OnGUI()
    {
        SPM_GUI();
    }

    /// <summary>
    /// Lays an invisible GUI.Button over each 3D button object. The HUD camera turns the object's
    /// world position into screen space, and the rectangle is centred there with the size WhatSize
    /// gives.
    /// </summary>
    public virtual void SPM_GUI()
    {
        Vector3 screenPosition = default(Vector3);
        Vector2 size = default(Vector2);
        // The Shop hit area is 1.5 times the object's projected size; the Later hit area is
        // exactly its size.
        size = WhatSize(SPM_Buttons_T[0]) * 1.5f;
        screenPosition = Cam_cam.WorldToScreenPoint(SPM_Buttons_T[0].position);
        // Screen points count y from the bottom while GUI rectangles count from the top, so y is
        // flipped.
        screenPosition.y = Screen.height - screenPosition.y;
        if (GUI.Button(new Rect(screenPosition.x - size.x * 0.5f, screenPosition.y - size.y * 0.5f, size.x, size.y),
            Transparent_Tex, ButtonsGUIStyle))
        {
            InGame_Script_H.SPM_Flag = false;
            play_tap_sound();
            // Hands the item's category to the shop as its first tab, sets timeScale back to 1 and
            // opens the shop before the pop-up destroys itself. The Later and Escape exits leave
            // timeScale as it is.
            Shop_Script.initial_menu = ItemCategoryNumber;
            Time.timeScale = 1;
            InGame_Script_H.DisplayShopMenu();
            UnityEngine.Object.Destroy(gameObject);
        }
        size = WhatSize(SPM_Buttons_T[1]) * 1f;
        screenPosition = Cam_cam.WorldToScreenPoint(SPM_Buttons_T[1].position);
        screenPosition.y = Screen.height - screenPosition.y;
        if (GUI.Button(new Rect(screenPosition.x - size.x * 0.5f, screenPosition.y - size.y * 0.5f, size.x, size.y),
            Transparent_Tex, ButtonsGUIStyle))
        {
            InGame_Script_H.SPM_Flag = false;
            play_tap_sound();
            UnityEngine.Object.Destroy(gameObject);
        }
        // Escape does the same as Later.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            InGame_Script_H.SPM_Flag = false;
            play_tap_sound();
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Approximates a target's on-screen size in pixels from its world scale: Screen.height divided
    /// by the field of view, divided by the camera distance, times 600. With a 720-pixel screen, a
    /// 60-degree field of view and a distance of 12, the factor is 720 / 60 / 12 * 600 = 600, so a
    /// lossyScale of 0.1 gives 60 pixels.
    /// </summary>
    public virtual Vector2 WhatSize(Transform target)
    {
        float scale = Screen.height / Cam_cam.fieldOfView / 
        (Cam_cam.transform.position - target.position).magnitude * 600f;
        return new Vector2() {y = target.lossyScale.y * scale, 
        x = target.lossyScale.x * scale};
    }

    /// <summary>
    /// Gated on Game_Controller_Script.SoundEnabled; SoundManager_Script.PlaySound then also checks
    /// InGame_Script.SoundEnabled.
    /// </summary>
    public virtual void play_tap_sound()
    {
        if (Game_Controller_Script.SoundEnabled)
            SM_Script_H.PlaySound(Sounds_List.Tap);
    }
}
