/*
 * Gives static code a MonoBehaviour to run coroutines on. Awake registers the object as the
 * instance; otherwise the first access searches the scene. DoCoroutine needs an active
 * StaticCoroutine in the scene, since an inactive host cannot start coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PelteTra.Unity.Api
{
    public class StaticCoroutine : MonoBehaviour
    {
        static StaticCoroutine _instance;
        public static StaticCoroutine instance {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<StaticCoroutine>();
                }
                return _instance;
            }
            set => _instance = value;
        }

        void Awake()
        {
            instance = this;
        }

        public static void DoCoroutine(IEnumerator routine)
        {
            instance.StartCoroutine(routine);
        }
    }
}
