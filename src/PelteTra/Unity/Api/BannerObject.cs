using UnityEngine;

namespace PelteTra.Unity.Api
{
	/// <summary>
	/// A loaded banner: its data and image; showing, clicking and closing it are reported to the
	/// banner listeners.
	/// </summary>
	public class BannerObject
	{
		public BBObject Data;
		public Sprite sprite;

		public string link
		{
			get { return Data != null ? Data.link : string.Empty; }
		}

		public BannerObject(BBObject data)
		{
			Data = data;
		}

		public void Show()
		{
			QuariToAdListener.BannerShown();
		}

		public void Click()
		{
			QuariToAdListener.BannerClicked();
		}

		public void Close()
		{
			QuariToAdListener.BannerClosed();
		}
	}
}
