/*
 * On any trigger contact plays clip1; when the contact is tagged FlowerPot it also moves the pot
 * away, adds the pot score and plays clip2.
 */
using UnityEngine;

public class Attack : MonoBehaviour {
	public PotScore potScore;
	public FlowerPot pot;
    public AudioClip clip1;
    public AudioClip clip2;

	void OnTriggerEnter2D(Collider2D coll)
	{
        SoundPlayer.Play(clip1);
		if(coll.tag.Equals("FlowerPot"))
		{
			pot.Disable();
			potScore.AddScore();
            SoundPlayer.Play(clip2);
		}
	}
}
