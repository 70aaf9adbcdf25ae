/*
 * Serializable enum with two values, type1 and type2, numbered 0 and 1.
 */
using System;
using UnityEngine;

[Serializable]
public enum MyEffectType
{
	type1,
	type2
}
