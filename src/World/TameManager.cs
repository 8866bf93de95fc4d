using UnityEngine;

/// <summary>
/// Taming of wild animals in the region.
/// </summary>
public class TameManager : MonoBehaviour
{
}
