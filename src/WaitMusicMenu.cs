/*
 * Two seconds after the first frame, enables the PlaySoundAtInterval component; Update keeps
 * starting Wait coroutines until the first one finishes and sets aux.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WaitMusicMenu : MonoBehaviour
{
	private bool aux;

	public WaitMusicMenu()
	{
		aux = false;
	}

	public virtual void Update()
	{
		if (!aux) StartCoroutine_Auto(Wait());
	}

	public virtual IEnumerator Wait()
	{
		yield return new WaitForSeconds(2f);

		Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("PlaySoundAtInterval"), "enabled", true);
		aux = true;
	}

	public virtual void Main()
	{
	}
}
