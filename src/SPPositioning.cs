/*
 * Holds a public position vector; Start does nothing with it.
 */
using UnityEngine;

public class SPPositioning : MonoBehaviour
{
    public Vector3 pos;

    void Start()
    {
    }
}
