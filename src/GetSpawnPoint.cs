/*
 * Holds one fixed spawn position and a zero rotation, and both getters always return index 0.
 */
using UnityEngine;

public class GetSpawnPoint
{
    static Vector3[] points = new Vector3[]
    {
        new Vector3(21.8f, -17.26f, 318.75f),
    };

    static Vector3[] rotations = new Vector3[]
    {
        Vector3.zero,
    };

	public static Vector3 GetPoint()
	{
		return points[0];
	}

	public static Vector3 GetRotation()
	{
		return rotations[0];
	}
}
