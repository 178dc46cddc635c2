/*
 * On Awake, sets the attached GUIText to show a zeroed time, 00:00:00.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeINI : MonoBehaviour
{
	public virtual void Awake()
	{
		this.guiText.text = "00:00:00";
	}

	public virtual void Main()
	{
	}
}
