/*
 * At Start, finds a SoundController in the scene; entering a trigger runs its ControlSound(true,
 * fadeTime) coroutine and leaving runs ControlSound(false, fadeTime), each started on that
 * controller.
 */
using System;

[Serializable]
public class SoundToggler : UnityEngine.MonoBehaviour
{
	public float fadeTime;

	private SoundController soundScript;

	public SoundToggler()
	{
		fadeTime = 1f;
	}

	public virtual void Start()
	{
		soundScript = (SoundController)UnityEngine.Object.FindObjectOfType(typeof(SoundController));
	}

	public virtual void OnTriggerEnter()
	{
		soundScript.StartCoroutine_Auto(soundScript.ControlSound(true, fadeTime));
	}

	public virtual void OnTriggerExit()
	{
		soundScript.StartCoroutine_Auto(soundScript.ControlSound(false, fadeTime));
	}

	public virtual void Main()
	{
	}
}
