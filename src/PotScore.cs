/*
 * Exposes the protected Add so that Attack can score a smashed pot.
 */
using UnityEngine;

public class PotScore : ObjectScore 
{
	public void AddScore()
	{
		Add();
	}
}
