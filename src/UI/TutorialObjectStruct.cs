using System;

/// <summary>
/// UI objects that the tutorial points at.
/// </summary>
[Serializable]
public struct TutorialObjectStruct
{
}
