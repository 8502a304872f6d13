/*
 * Turns the object about the Z axis to follow the mouse while the left button is held, keeping its
 * angle relative to the cursor from the moment of the click.
 */
using UnityEngine;

public class rotation : MonoBehaviour {

    public float speed = 5f;

    public bool actif;
    public int valeur;

    private float offset;

    // Update is called once per frame
    void Update () {

        if (actif == true)
        {
            Vector2 position = Input.mousePosition - transform.position;
            float angle = Mathf.Atan2(position.y, position.x) * Mathf.Rad2Deg;

            if (Input.GetMouseButtonDown(0))
            {
                // Stored once per press, so the object keeps its current heading instead of
                // snapping to the cursor.
                offset = (Mathf.Atan2(transform.right.y, transform.right.x) - Mathf.Atan2(position.y, position.x)) * Mathf.Rad2Deg;
            }

            if (Input.GetMouseButton(0))
            {

                Quaternion rot = Quaternion.AngleAxis(angle + offset, Vector3.forward);

                // Eases toward the target, moving a fraction of speed times frame time each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, rot, speed * Time.deltaTime);
            }
        }
    }
}
