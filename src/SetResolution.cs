/*
 * Sets a 514 by 514 windowed resolution when this object awakes.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour
{
	private void Awake()
	{
		Screen.SetResolution(514, 514, false);
	}
}
