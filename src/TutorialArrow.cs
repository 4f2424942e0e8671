/*
 * Follows the character each frame, shifted sideways by offset.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour {
    public float offset;

    void Update()
    {
        transform.position = Board.B.chm.transform.position + Vector3.right * offset;
    }
}
