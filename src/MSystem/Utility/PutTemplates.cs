using System;
using System.Collections.Generic;
using UnityEngine;

namespace MSystem.Utility
{
	/// <summary>
	/// Prefabs placed where the colour map's strongest channel is Channel ("R", "G" or "B"),
	/// picked at random weighted by Count.
	/// </summary>
	[Serializable]
	public class PutTemplates
	{
		public string Channel = "R";
		public List<PutTemplate> templates = new List<PutTemplate>();
	}

	[Serializable]
	public class PutTemplate
	{
		public GameObject Object;
		public int Count = 1;
	}
}
