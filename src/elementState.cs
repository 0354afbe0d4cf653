/*
 * Serializable int-backed enum of three states: busying 0, standingby 1, idle 2.
 */
using UnityEngine;
using System;

[Serializable]
public enum state : int {
	busying,
	standingby,
	idle
}
