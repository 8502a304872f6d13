/*
 * Moves a UI element with the pointer while it is dragged. On release, it copies the element's
 * world position into the matching Objet record and writes the whole record list to objets.json in
 * persistent storage. While dragging, it sets isDragging on the Master found on the grandparent,
 * and clears it when the drag ends. That grandparent must also hold the JsonReader whose objets
 * are saved, and the GameObject's name must be its Objet's numeric id.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public class Draggable : MonoBehaviour, IDragHandler, IEndDragHandler
{
    private RectTransform rectTransform;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Adds the pointer's movement since the previous drag event to the anchored position.
        rectTransform.anchoredPosition += eventData.delta;
        // Master is looked up on the grandparent for every drag event rather than cached.
        if (transform.parent != null && transform.parent.parent != null)
            transform.parent.parent.GetComponent<Master>().isDragging = true;
    }

    public void Update()
    {

    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData)
    {
        if (transform.parent != null && transform.parent.parent != null)
        {
            transform.parent.parent.GetComponent<Master>().isDragging = false;
            // The anchored (local UI) position is stored here, while the JSON record below
            // receives the world position.
            transform.GetComponent<moveToPanier>().positionInitiale = rectTransform.anchoredPosition;
            Objet toMove = null;
            JsonReader jsonReader = transform.parent.parent.GetComponent<JsonReader>();
            foreach (Objet obj in jsonReader.objets.itemsObjets)
            {
                // The name must parse as an int or int.Parse throws; if ids repeat, the last match
                // wins.
                if (obj.id == int.Parse(gameObject.name))
                {
                    toMove = obj;
                }
            }
            toMove.posx = gameObject.transform.position.x;
            toMove.posy = gameObject.transform.position.y;

            // The complete objets list is serialized and overwritten, not just this entry.
            string filePath = Path.Combine(Application.persistentDataPath, "objets.json");
            string dataAsJson = JsonUtility.ToJson(jsonReader.objets, true);
            File.WriteAllText(filePath, dataAsJson);
        }
    }
}
