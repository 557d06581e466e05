/*
 * Calls Loader.LoaderCallback only once, on this object's first Update.
 */
using UnityEngine;

public class LoaderCallback : MonoBehaviour
{
	private void Update()
	{
		if (isFirstUpdate)
		{
			isFirstUpdate = false;

			Loader.LoaderCallback();
		}
	}

	private bool isFirstUpdate = true;
}
