/*
 * Plain data classes holding the game's localized texts and object records. [System.Serializable]
 * lets Unity serialize their public fields. Each list wrapper starts with an empty list, so a
 * lookup made before any data is filled in simply finds nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class MessagesList
{
    public List<Message> itemsMessages = new List<Message>();
}

[System.Serializable]
public class Message
{
    /// <summary>
    /// Key that Affiche's Find calls match against. Affiche then picks one txt_ field per language
    /// code.
    /// </summary>
    public int id;
    public float height;
    public string txt_fr;
    public string txt_en;
    public string txt_it;
    public string txt_sp;
    public string txt_ge;
    public string txt_ne;
}

[System.Serializable]
public class InfosList
{
    public List<Info> itemsInfos = new List<Info>();
}

[System.Serializable]
public class Info
{
    /// <summary>
    /// Unlike Message and Objet, Info is keyed by a string id.
    /// </summary>
    public string id;
    public float height;
    public string titre;
    public string texte_fr;
    public string texte_en;
    public string texte_it;
    public string texte_sp;
    public string texte_ge;
    public string texte_ne;
}

[System.Serializable]
public class ObjetsList
{
    public List<Objet> itemsObjets = new List<Objet>();
}

[System.Serializable]
public class Objet
{
    /// <summary>
    /// Besides localized names and placement in a scene, each object carries five sets of localized
    /// error lines numbered 0 to 4, which Affiche.errorInfo selects with its nb argument.
    /// </summary>
    public int id;
    public bool trouve;
    public bool draggable;
    public string nom_fr;
    public string nom_en;
    public string nom_it;
    public string nom_sp;
    /// <summary>
    /// The German name uses the _de suffix, while the error fields below use _ge. Affiche maps the
    /// "GE" code to each of them.
    /// </summary>
    public string nom_de;
    public string nom_ne;
    public string scene;
    public float posx;
    public float posy;
    public float angle;
    public float width;
    public float height;
    public string objets;
    public string error0_fr;
    public string error0_en;
    public string error0_it;
    public string error0_sp;
    public string error0_ge;
    public string error0_ne;
    public string error1_fr;
    public string error1_en;
    public string error1_it;
    public string error1_sp;
    public string error1_ge;
    public string error1_ne;
    public string error2_fr;
    public string error2_en;
    public string error2_it;
    public string error2_sp;
    public string error2_ge;
    public string error2_ne;
    public string error3_fr;
    public string error3_en;
    public string error3_it;
    public string error3_sp;
    public string error3_ge;
    public string error3_ne;
    public string error4_fr;
    public string error4_en;
    public string error4_it;
    public string error4_sp;
    public string error4_ge;
    public string error4_ne;
    public int rapport;
}
