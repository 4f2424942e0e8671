/*
 * SCENE values double as build indices for scene loading, and Exit means quit.
 */
using UnityEngine;


public class ExtraInfo
{
    public enum SCENE
    {
        Exit = -1,
        Menu = 0,
        Game = 1
    }
}
