using UnityEngine;

/// <summary>
/// The marker over the current attack target.
/// </summary>
public class TargetUI : MonoBehaviour
{
}
