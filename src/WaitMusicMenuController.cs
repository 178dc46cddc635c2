/*
 * Staggers startup: half a second in, this object's Radar is enabled; at 1.5 seconds, Radar and
 * the car's SoundController are enabled and aux stops new coroutines.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WaitMusicMenuController : MonoBehaviour
{
	private bool aux;
	public Transform car;

	public WaitMusicMenuController()
	{
		aux = false;
	}

	public virtual void Update()
	{
		// Coroutines started before aux is set still finish later, re-enabling both components
		// repeatedly.
		if (!aux)
		{
			StartCoroutine_Auto(setEnabled());
			StartCoroutine_Auto(setRadarEnabled());
		}
	}

	public virtual IEnumerator setEnabled()
	{
		yield return new WaitForSeconds(1.5f);

		Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("Radar"), "enabled", true);
		Boo.Lang.Runtime.RuntimeServices.SetProperty(car.GetComponent("SoundController"), "enabled", true);
		aux = true;
	}

	public virtual IEnumerator setRadarEnabled()
	{
		yield return new WaitForSeconds(0.5f);

		Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("Radar"), "enabled", true);
	}

	public virtual void Main()
	{
	}
}
