/*
 * Turns numeric ids into text in the player's current language. It either returns that text or
 * shows it as a timed SSTools message at the top of the screen. Every method reads the language
 * code from Preferences and looks the id up in the lists held by a JsonReader component on the
 * object passed in. It then copies the one field whose suffix matches that code. Object names and
 * error lines come from the objets list, and free text comes from the messages list. The display
 * methods differ only in which list they search, which guards they apply and how long SSTools
 * keeps the text up.
 */
using UnityEngine;

public static class Affiche
{
    /// <summary>
    /// Shows an object's name for one second. Nothing appears when id is zero or negative, or when
    /// no object has that id.
    /// </summary>
    public static void ObjetName(int id, Transform transform)
    {
        string currLanguage = Preferences.getCurrenteLanguage();

        if (id > 0)
        {
            string txt = "";

            // List.Find returns the first entry whose id matches, so if the JSON holds duplicate
            // ids only the earliest one is used. With no match it returns null, which the next
            // check catches.
            Objet objet = transform.GetComponent<JsonReader>().objets.itemsObjets.Find(x => x.id == id);
            if (objet != null)
            {
                // The six checks are separate ifs, but the code can equal only one literal, so at
                // most one field is copied. An unrecognised code leaves txt empty, and the toast
                // below still runs with it. Note that "GE" reads nom_de, because object names use
                // that suffix.
                if (currLanguage == "FR")
                {
                    txt = objet.nom_fr;
                }
                if (currLanguage == "EN")
                {
                    txt = objet.nom_en;
                }
                if (currLanguage == "IT")
                {
                    txt = objet.nom_it;
                }
                if (currLanguage == "SP")
                {
                    txt = objet.nom_sp;
                }
                if (currLanguage == "GE")
                {
                    txt = objet.nom_de;
                }
                if (currLanguage == "NE")
                {
                    txt = objet.nom_ne;
                }
                // This call sits inside the null check, so an unknown id produces no toast at all.
                SSTools.ShowMessage(txt, SSTools.Position.top, SSTools.Time.oneSecond);
            }

        }
    }


    /// <summary>
    /// Same lookup as ObjetName, but the text is returned instead of shown. The result is empty
    /// when id is zero or less, when the id is unknown or when the language code is unrecognised,
    /// so callers can't tell these cases apart from the string alone.
    /// </summary>
    public static string GetObjetName(int id, Transform transform)
    {
        string txt = "";
        string currLanguage = Preferences.getCurrenteLanguage();

        if (id > 0)
        {
            Objet objet = transform.GetComponent<JsonReader>().objets.itemsObjets.Find(x => x.id == id);
           
            if (objet != null)
            { 
                if (currLanguage == "FR")
                {
                    txt = objet.nom_fr;
                }
                if (currLanguage == "EN")
                {
                    txt = objet.nom_en;
                }
                if (currLanguage == "IT")
                {
                    txt = objet.nom_it;
                }
                if (currLanguage == "SP")
                {
                    txt = objet.nom_sp;
                }
                if (currLanguage == "GE")
                {
                    txt = objet.nom_de;
                }
                if (currLanguage == "NE")
                {
                    txt = objet.nom_ne;
                }
            }

        }
        return txt;

    }


    /// <summary>
    /// Message counterpart of GetObjetName. It searches messages.itemsMessages on the given
    /// transform's JsonReader and returns the matching txt_ field, or an empty string under the
    /// same three conditions.
    /// </summary>
    public static string GetTexte(int id, Transform objet)
    {
        string txt = "";

        string currLanguage = Preferences.getCurrenteLanguage();

        if (id > 0)
        {
            // Messages use the _ge suffix for the "GE" code, unlike object names.
            Message message = objet.GetComponent<JsonReader>().messages.itemsMessages.Find(x => x.id == id);

            if (message != null)
            {
                if (currLanguage == "FR")
                {
                    txt = message.txt_fr;
                }
                if (currLanguage == "EN")
                {
                    txt = message.txt_en;
                }
                if (currLanguage == "IT")
                {
                    txt = message.txt_it;
                }
                if (currLanguage == "SP")
                {
                    txt = message.txt_sp;
                }
                if (currLanguage == "GE")
                {
                    txt = message.txt_ge;
                }
                if (currLanguage == "NE")
                {
                    txt = message.txt_ne;

                }
            }


        }
        return txt;
    }


    /// <summary>
    /// Shows one of an object's five error lines for two seconds, with nb choosing the set. For
    /// example, nb 2 with language "IT" shows error2_it. Unlike the name lookups, no check on id is
    /// made before the search.
    /// </summary>
    public static void errorInfo(int id, int nb, Transform transform)
    {
        string currentLanguage = Preferences.getCurrenteLanguage();

        string txt = "";

        Objet objet = transform.GetComponent<JsonReader>().objets.itemsObjets.Find(x => x.id == id);

        // Each nb block is tested on its own. An nb outside 0 to 4 matches none of them, so txt
        // stays empty and the two-second toast is still shown.
        if (nb == 0)
        {
            if (currentLanguage == "FR")
            {
                txt = objet.error0_fr;
            }
            if (currentLanguage == "EN")
            {
                txt = objet.error0_en;
            }
            if (currentLanguage == "IT")
            {
                txt = objet.error0_it;
            }
            if (currentLanguage == "SP")
            {
                txt = objet.error0_sp;
            }
            if (currentLanguage == "GE")
            {
                txt = objet.error0_ge;
            }
            if (currentLanguage == "NE")
            {
                txt = objet.error0_ne;
            }
        }

        if (nb == 1)
        {
            if (currentLanguage == "FR")
            {
                txt = objet.error1_fr;
            }
            if (currentLanguage == "EN")
            {
                txt = objet.error1_en;
            }
            if (currentLanguage == "IT")
            {
                txt = objet.error1_it;
            }
            if (currentLanguage == "SP")
            {
                txt = objet.error1_sp;
            }
            if (currentLanguage == "GE")
            {
                txt = objet.error1_ge;
            }
            if (currentLanguage == "NE")
            {
                txt = objet.error1_ne;
            }
        }

        if (nb == 2)
        {
            if (currentLanguage == "FR")
            {
                txt = objet.error2_fr;
            }
            if (currentLanguage == "EN")
            {
                txt = objet.error2_en;
            }
            if (currentLanguage == "IT")
            {
                txt = objet.error2_it;
            }
            if (currentLanguage == "SP")
            {
                txt = objet.error2_sp;
            }
            if (currentLanguage == "GE")
            {
                txt = objet.error2_ge;
            }
            if (currentLanguage == "NE")
            {
                txt = objet.error2_ne;
            }
        }

        if (nb == 3)
        {
            if (currentLanguage == "FR")
            {
                txt = objet.error3_fr;
            }
            if (currentLanguage == "EN")
            {
                txt = objet.error3_en;
            }
            if (currentLanguage == "IT")
            {
                txt = objet.error3_it;
            }
            if (currentLanguage == "SP")
            {
                txt = objet.error3_sp;
            }
            if (currentLanguage == "GE")
            {
                txt = objet.error3_ge;
            }
            if (currentLanguage == "NE")
            {
                txt = objet.error3_ne;
            }
        }
        if (nb == 4)
        {
            if (currentLanguage == "FR")
            {
                txt = objet.error4_fr;
            }
            if (currentLanguage == "EN")
            {
                txt = objet.error4_en;
            }
            if (currentLanguage == "IT")
            {
                txt = objet.error4_it;
            }
            if (currentLanguage == "SP")
            {
                txt = objet.error4_sp;
            }
            if (currentLanguage == "GE")
            {
                txt = objet.error4_ge;
            }
            if (currentLanguage == "NE")
            {
                txt = objet.error4_ne;
            }
        }

        SSTools.ShowMessage(txt, SSTools.Position.top, SSTools.Time.twoSecond);
    }

    /// <summary>
    /// Shows a message text for three seconds. It does nothing when the GameObject is null, and
    /// shows nothing when no message has that id.
    /// </summary>
    public static void message(int id, GameObject objet)
    {
        if (objet != null)
        {
            string currentLanguage = Preferences.getCurrenteLanguage();

            string txt = "";

            // The GameObject must carry the JsonReader that holds the messages. Find takes the
            // first entry whose id matches.
            Message message = objet.GetComponent<JsonReader>().messages.itemsMessages.Find(x => x.id == id);

            if (message != null)
            {
                if (currentLanguage == "FR")
                {
                    txt = message.txt_fr;
                }
                if (currentLanguage == "EN")
                {
                    txt = message.txt_en;
                }
                if (currentLanguage == "IT")
                {
                    txt = message.txt_it;
                }
                if (currentLanguage == "SP")
                {
                    txt = message.txt_sp;
                }
                if (currentLanguage == "GE")
                {
                    txt = message.txt_ge;
                }
                if (currentLanguage == "NE")
                {
                    txt = message.txt_ne;
                }
                SSTools.ShowMessage(txt, SSTools.Position.top, SSTools.Time.threeSecond);

            }


        }
    }



    /// <summary>
    /// Same guards and lookup as message; only the display time differs, seven seconds instead of
    /// three.
    /// </summary>
    public static void longMessage(int id, GameObject objet)
    {

        if (objet != null)
        {
            string currentLanguage = Preferences.getCurrenteLanguage();

            string txt = "";

            Message message = objet.GetComponent<JsonReader>().messages.itemsMessages.Find(x => x.id == id);

            if (message != null)
            {
                if (currentLanguage == "FR")
                {
                    txt = message.txt_fr;
                }
                if (currentLanguage == "EN")
                {
                    txt = message.txt_en;
                }
                if (currentLanguage == "IT")
                {
                    txt = message.txt_it;
                }
                if (currentLanguage == "SP")
                {
                    txt = message.txt_sp;
                }
                if (currentLanguage == "GE")
                {
                    txt = message.txt_ge;
                }
                if (currentLanguage == "NE")
                {
                    txt = message.txt_ne;
                }
                SSTools.ShowMessage(txt, SSTools.Position.top, SSTools.Time.sevenSecond);
            }

        }
    }

    /// <summary>
    /// Same lookup and the same three-second display time as message, with the language fields read
    /// straight from the entry that Find returns.
    /// </summary>
    public static void speedMessage(int id, GameObject objet)
    {
        string currentLanguage = Preferences.getCurrenteLanguage();

        string txt = "";

        Message message = objet.GetComponent<JsonReader>().messages.itemsMessages.Find(x => x.id == id);

        if (currentLanguage == "FR")
        {
            txt = message.txt_fr;
        }
        if (currentLanguage == "EN")
        {
            txt = message.txt_en;
        }
        if (currentLanguage == "IT")
        {
            txt = message.txt_it;
        }
        if (currentLanguage == "SP")
        {
            txt = message.txt_sp;
        }
        if (currentLanguage == "GE")
        {
            txt = message.txt_ge;
        }
        if (currentLanguage == "NE")
        {
            txt = message.txt_ne;
        }

        SSTools.ShowMessage(txt, SSTools.Position.top, SSTools.Time.threeSecond);
    }
}
