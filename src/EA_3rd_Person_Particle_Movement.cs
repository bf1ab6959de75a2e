/*
 * Declares two enums: particle event kinds, and eight movement patterns, linear or circular per
 * axis plane.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum ParticleEvent { None, Attack, UI }
public enum eMoveMethod { LeftRight, UpDown, CircularXY_Clockwise, CircularXY_CounterClockwise, CircularXZ_Clockwise, CircularXZ_CounterClockwise, CircularYZ_Clockwise, CircularYZ_CounterClockwise }
