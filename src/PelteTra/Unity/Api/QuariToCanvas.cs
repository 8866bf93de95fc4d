/*
 * Displays a banner. Show stores the banner, marks it shown and puts its sprite into both the big
 * and small images, starting in the small view. ShowBig and ShowSmall toggle which backing panel
 * is visible. Close notifies the banner and hides the canvas, and Click notifies it and then opens
 * its link.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelteTra.Unity.Api
{
    public class QuariToCanvas : MonoBehaviour
    {
        static QuariToCanvas _instance;
        public static QuariToCanvas instance 
        {
            get
            {
                // FindObjectOfType skips inactive objects, so this lookup fails once the canvas is
                // hidden. Initialize sets the instance up front to avoid that.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<QuariToCanvas>();
                }
                return _instance;
            }
            set => _instance = value;
        }

        public Image BigImage;
        public Image SmallImage;
        public GameObject BigImageBack;
        public GameObject SmallImageBack;

        BannerObject _bannerObject;

        public void Initialize()
        {
            instance = this;
        }

        public void Show(BannerObject banner)
        {
            _bannerObject = banner;
            _bannerObject.Show();
            gameObject.SetActive(true);

            BigImage.sprite = banner.sprite;
            BigImageBack.SetActive(false);
            SmallImage.sprite = banner.sprite;
            SmallImageBack.SetActive(true);
        }

        public void ShowSmall()
        {
            BigImageBack.SetActive(false);
            SmallImageBack.SetActive(true);
        }

        public void ShowBig()
        {
            BigImageBack.SetActive(true);
            SmallImageBack.SetActive(false);
        }

        public void Close()
        {
            if (_bannerObject != null)
            {
                _bannerObject.Close();
            }
            gameObject.SetActive(false);
        }

        public void Click()
        {
            // Does nothing until a banner has been shown.
            if (_bannerObject != null)
            {
                _bannerObject.Click();
                Application.OpenURL(_bannerObject.link);
            }
        }
    }
}
