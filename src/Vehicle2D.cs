/*
 * Holds a car's tuning values, centre of mass, fourWD values by key and wheel list as plain fields
 * filled from outside.
 */
using UnityEngine;
using System.Collections.Generic;

public class Vehicle2D : MonoBehaviour
{
	public float torque, maxSpeed, maxWheelsRotationSpeed, maxFuelValue, rotationValue, downforceValue;
	public Vector2 centerOfMass;
	public Dictionary<string, float> fourWD;
	public Parts parts = new Parts();

	public class Parts { public Wheel2D[] wheels; }
}
