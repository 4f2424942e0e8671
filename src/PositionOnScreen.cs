/*
 * Places the object at a fraction of the screen size given by offset, using offset.z as its depth.
 */
using UnityEngine;

public class PositionOnScreen : MonoBehaviour {
    private Vector3 vert;
    private bool work = false;
public bool always;
    public Vector3 offset;

    public void Update()
    {
        // The first Update is skipped, so positioning starts from the second frame.
        if (!work)
        {
            work = true;
            return;
        }

        vert = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * offset.x, Screen.height * offset.y, 0));
        vert.z = offset.z;

        transform.position = vert;

        // Without always, it positions the object once and then turns itself off.
        if (!always) enabled = false;
    }
}
