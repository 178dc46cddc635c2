/*
 * Shows the cursor and holds this object's AudioSource off for 1.5 seconds, then enables it only
 * while both the _credit and _new texts report wasClicked as false.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WaitMusicInLevelMenu : MonoBehaviour
{
	private bool aux;
	public Transform _credit;
	public Transform _new;

	public WaitMusicInLevelMenu()
	{
		aux = false;
	}

	public virtual void Start()
	{
		Screen.showCursor = true;
	}

	public virtual void Update()
	{
		// Until aux is set, a new Wait coroutine starts every frame; if a click makes the check
		// fail, aux stays false and the audio keeps being disabled each frame.
		if (!aux) StartCoroutine_Auto(Wait());
	}

	public virtual IEnumerator Wait()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent(typeof(AudioSource)), "enabled", false);
		yield return new WaitForSeconds(1.5f);

		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetProperty(_credit.GetComponent("SetColorTextCredit"), "wasClicked"), false) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetProperty(_new.GetComponent("SetColorTextNew"), "wasClicked"), false))
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent(typeof(AudioSource)), "enabled", true);
			aux = true;
		}
	}

	public virtual void Main()
	{
	}
}
