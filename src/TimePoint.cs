/*
 * Does nothing at runtime: Update and Main both have empty bodies.
 */
using System;

[Serializable]
public class TimePoint : UnityEngine.MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
