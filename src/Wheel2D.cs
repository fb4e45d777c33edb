/*
 * Holds a wheel's tenacity and its suspension's damper and spring values.
 */
using UnityEngine;

public class Wheel2D : MonoBehaviour
{
	public float tenacity;
	public Suspension suspension;

	public struct Suspension { public float Damper, Spring; }
}
