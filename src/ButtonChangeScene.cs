/*
 * Starts the fade animation at once and switches scene after delay seconds; Exit quits the
 * application, and other values load the build index equal to the enum value.
 */
using UnityEngine;

public class ButtonChangeScene : Clickable
{
	public ExtraInfo.SCENE scene;
    public float delay;
    public Animator fade;
    public bool quickHide;
    public GameObject go;

    public override void OnClick()
    {
        Invoke("Change", delay);
        fade.SetBool("fadein", true);

        // With quickHide set, the hi-score text and go vanish immediately instead of waiting for
        // the scene change.
        if (quickHide) if (HiScore.go) HiScore.go.TurnVisible(false);
        if (quickHide) if (go) go.SetActive(false);
    }

	private void Change() {
		if(scene == ExtraInfo.SCENE.Exit)
			Application.Quit();
		else
    		Application.LoadLevel((int)scene);
	}
}
