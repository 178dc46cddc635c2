/*
 * Screen positions where a radar can be placed, plus a custom option.
 */
using System;

[Serializable]
public enum radarLocationValues
{
	topLeft,
	topCenter,
	topRight,
	middleLeft,
	middleCenter,
	middleRight,
	bottomLeft,
	bottomCenter,
	bottomRight,
	custom,
}
