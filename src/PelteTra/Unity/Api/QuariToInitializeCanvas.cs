/*
 * Registers the referenced canvas as the instance in Awake, so later lookups work even while that
 * canvas is inactive.
 */
using UnityEngine;

namespace PelteTra.Unity.Api
{
    public class QuariToInitializeCanvas : MonoBehaviour
    {
        public QuariToCanvas quariToCanvas;

        void Awake()
        {
            quariToCanvas.Initialize();
        }
    }
}
