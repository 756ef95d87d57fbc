/*
 * Stores a color, z level, z depth and on switch for drawing colliders.
 */
using System. Collections;
using System. Collections. Generic;
using UnityEngine;

public class DrawCollidersUtility : MonoBehaviour {

public Color color;
public float zLevel;
public float zSize = 1;
 public bool drawColliders = true;
}
