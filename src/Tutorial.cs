/*
 * Shows the tutorial sprites for 2 seconds, then fades them out and deactivates the object.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
    public SpriteRenderer[] img;

    private float timer = 2;
    private Color c = Color.white;

    void Update()
    {
        if (timer > 0) timer -= Time.deltaTime;
        else if (c.a > 0)
        {
            // Alpha drops by 2.1 per second, so the fade takes about 0.48 seconds.
            c.a -= Time.deltaTime * 2.1f;
            Recolor();
        }
        else
        {
            c.a = 0;
            Recolor();
            enabled = false;
            gameObject.SetActive(false);
        }
    }

    private void Recolor()
    {
        for (short a = 0; a < img.Length; ++a)
        {
            img[a].color = c;
        }
    }
}
