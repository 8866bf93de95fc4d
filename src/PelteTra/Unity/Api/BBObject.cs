using System;

namespace PelteTra.Unity.Api
{
	/// <summary>
	/// The banner server's answer (JSON) and a cached banner's data (XML): the bid (0 or less for
	/// no banner), the image URL and the link a click opens.
	/// </summary>
	[Serializable]
	public class BBObject
	{
		public float bid;
		public string url;
		public string link;
	}
}
