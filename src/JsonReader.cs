/*
 * Loads three lists from their assigned JSON text assets when the component starts. Each list is
 * replaced only if its asset is set. The object list is handled differently: after parsing, it is
 * replaced by a copy saved under the persistent data path if one exists. Otherwise the parsed list
 * is written there, so later runs read the saved copy instead of the asset.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class JsonReader : MonoBehaviour
{
    public MessagesList messages = new MessagesList();
    public ObjetsList objets = new ObjetsList();
    public InfosList infos = new InfosList();
    public TextAsset messagesAsset;
    public TextAsset objetsAsset;
    public TextAsset infosAsset;

    // Start is called before the first frame update
    void Start()
    {
        loadMessages();
        loadObjets();
        loadInfos();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void loadInfos()
    {
        // A missing asset only prints a message and leaves the current list in place.
        if (infosAsset)
        {
            infos = JsonUtility.FromJson<InfosList>(infosAsset.text);
        }
        else
        {
            print("asset infos is null");
        }
    }

    public void loadMessages()
    {
        if (messagesAsset)
        {
            messages = JsonUtility.FromJson<MessagesList>(messagesAsset.text);
        }
        else
        {
            print("asset message is null");
        }
    }

    public void loadObjets()
    {
        if (objetsAsset)
        {
            objets = JsonUtility.FromJson<ObjetsList>(objetsAsset.text);
            string json = JsonUtility.ToJson(objets,true);

            string chemin = System.IO.Path.Combine(Application.persistentDataPath, "objets.json"); 

            // The saved file takes precedence over the asset, so changes written back to
            // objets.json by other code carry over between sessions.
            if (System.IO.File.Exists(chemin))  
            {  

                string charge = System.IO.File.ReadAllText(chemin);  
                objets = JsonUtility.FromJson<ObjetsList>(charge);  
                json = JsonUtility.ToJson(objets,true);

            }
            else
            {
                System.IO.File.WriteAllText(chemin,json);  
            }

        }
        else
        {
            print("asset objet is null");
        }
    }
}
