/*
 * Loads the localized text lists for one language from Resources into static string arrays that
 * other code reads directly. Start records the component as instance, takes the language index
 * from PlayerPrefs, and fills every array. Each list is one text resource split into lines, after
 * which '#' becomes a line break. The mission file's last line is split off as
 * Missions_Text_Title.
 */
using UnityEngine;

public class Localization : MonoBehaviour {

    /// <summary>
    /// Order matches languageFolders, so the cast in setLanguageArrays gives the folder index:
    /// Spanish is 2, which reads from TextSpanish.
    /// </summary>
    public enum languages {English, French,Spanish};

    /// <summary>
    /// activeLanguage must stay 0 to 2 to index languageFolders.
    /// </summary>
    public static int activeLanguage;
    public TextAsset textfile;
    string[] languageFolders = new string[] {"TextEnglish","TextFrench","TextSpanish"}; 
    string[] fileNames = new string[8];

    public static string[] Death_Messages;

    public static string[] DGs_Text;

    public static string[] Loading_Tips;

    public static string[] Missions_Text;
    public static string Missions_Text_Title;

    public static string[] Missions_Titles;

    public static string[] Shop_Item_Desc ,Shop_Item_PU_Desc;

    public static string[] Tut_Text;

    public static string[] Iap_Text;

    public static  Localization instance;
 
    void Start () {
        // Both loaders read fileNames[0] to fileNames[8], so these nine names must be set before
        // either runs; their order decides which array each resource fills.
        fileNames = new string[] { "Death_Messages", "DGs_Text", "Loading_Tips", "Missions_Text", "Missions_Titles", "Shop_Item_Desc", "Shop_Item_PU_Desc", "Tut_Text", "Iap_Text" };
        // instance is set here, so it is null until Start runs.
        instance = this;
        int savedLanguage = 0;
        if (PlayerPrefs.HasKey("activeLanguage")) {
            savedLanguage = PlayerPrefs.GetInt("activeLanguage");
        } else {
            // With no saved key, the current static value is stored so later launches find one.
            setActiveLanguage();
        }
        // savedLanguage stays zero when the key was missing, so English is used.
        activeLanguage = savedLanguage;
        print(activeLanguage);
        setLanguageArrays();
	}

    public void setActiveLanguage() {
        // setLanguageArrays(languages) changes activeLanguage without saving, so this call is
        // needed afterwards for a switch to outlast a restart.
        PlayerPrefs.SetInt ("activeLanguage", activeLanguage);
		PlayerPrefs.Save ();
    }


    public void setLanguageArrays()
    {
        Death_Messages = readFile(languageFolders[activeLanguage]+"/"+fileNames[0]);


        DGs_Text = readFile(languageFolders[activeLanguage]+"/"+fileNames[1]);

        Loading_Tips = readFile(languageFolders[activeLanguage] + "/" + fileNames[2]);

        Missions_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[3]);
        // The mission file's last line is the title; the loop copies the earlier lines into an
        // array one shorter. Four lines give three mission texts plus the title, and a trailing
        // newline makes the title an empty string.
        Missions_Text_Title = Missions_Text[Missions_Text.Length -1];
        string[] tempMissions_Text ;
        tempMissions_Text = Missions_Text;
              Missions_Text = new string[tempMissions_Text.Length - 1];
              for (int i = 0; i < tempMissions_Text.Length - 1; i++)
              {
                  Missions_Text[i] = tempMissions_Text[i];

              }
        Missions_Titles = readFile(languageFolders[activeLanguage] + "/" + fileNames[4]);

        Shop_Item_Desc = readFile(languageFolders[activeLanguage] + "/" + fileNames[5]);
        Shop_Item_PU_Desc = readFile(languageFolders[activeLanguage] + "/" + fileNames[6]);

        Tut_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[7]);

        Iap_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[8]);

        correctNewLine();

    }

    public void setLanguageArrays(languages param)
    {
        activeLanguage = (int)param;

        Death_Messages = readFile(languageFolders[activeLanguage] + "/" + fileNames[0]);


        DGs_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[1]);

        Loading_Tips = readFile(languageFolders[activeLanguage] + "/" + fileNames[2]);

        Missions_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[3]);
        Missions_Text_Title = Missions_Text[Missions_Text.Length - 1];
        string[] tempMissions_Text;
        tempMissions_Text = Missions_Text;
        Missions_Text = new string[tempMissions_Text.Length - 1];
        for (int i = 0; i < tempMissions_Text.Length - 1; i++)
        {
            Missions_Text[i] = tempMissions_Text[i];

        }

        Missions_Titles = readFile(languageFolders[activeLanguage] + "/" + fileNames[4]);

        Shop_Item_Desc = readFile(languageFolders[activeLanguage] + "/" + fileNames[5]);
        Shop_Item_PU_Desc = readFile(languageFolders[activeLanguage] + "/" + fileNames[6]);

        Tut_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[7]);

        Iap_Text = readFile(languageFolders[activeLanguage] + "/" + fileNames[8]);

        correctNewLine();

    }

    void correctNewLine()
    {
        // The counter supplies the slot to write, since the foreach variable can't be assigned;
        // arrays allow element writes during enumeration. "Jump#again" turns into two lines, Jump
        // and again. The title string is not part of any array here and keeps its '#'.
        int tempCounter = 0;
        foreach (string tempstring in Death_Messages)
        {
            if (tempstring.Contains("#"))
            {

                Death_Messages[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }

        tempCounter = 0;
        foreach (string tempstring in DGs_Text)
        {
            if (tempstring.Contains("#"))
            {

                DGs_Text[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        tempCounter = 0;
        foreach (string tempstring in Loading_Tips)
        {
            if (tempstring.Contains("#"))
            {

                Loading_Tips[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        tempCounter = 0;
        foreach (string tempstring in Missions_Text)
        {
            if (tempstring.Contains("#"))
            {

                Missions_Text[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        tempCounter = 0;
        foreach (string tempstring in Missions_Titles)
        {
            if (tempstring.Contains("#"))
            {

                Missions_Titles[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        tempCounter = 0;
        foreach (string tempstring in Shop_Item_Desc)
        {
            if (tempstring.Contains("#"))
            {

                Shop_Item_Desc[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        tempCounter = 0;
        foreach (string tempstring in Shop_Item_PU_Desc)
        {
            if (tempstring.Contains("#"))
            {

                Shop_Item_PU_Desc[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        tempCounter = 0;
        foreach (string tempstring in Tut_Text)
        {
            if (tempstring.Contains("#"))
            {

                Tut_Text[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }
        
        tempCounter = 0;
        foreach (string tempstring in Iap_Text)
        {
            if (tempstring.Contains("#"))
            {

                Iap_Text[tempCounter] = tempstring.Replace('#', '\n');
            }
            tempCounter++;

        }




    }

    public string[] readFile(string fileName)
    {
			// Path is relative to a Resources folder without extension, such as
			// TextFrench/Tut_Text; textfile keeps the last asset loaded.
			textfile = Resources.Load(fileName) as TextAsset;
			if (textfile)
			{
				string data =textfile.text;
				// Only '\n' splits lines, so Windows line endings leave a '\r' at the end of each
				// entry.
				string[] contentArray = data.Split('\n');			
				return contentArray;
			}
			
			// Callers use the result without a null check, so every resource must exist in the
			// active folder or loading throws.
			return null;
    }

}
