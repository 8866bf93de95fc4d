// Stand-in for the Unity engine: Transform and RectTransform (parent/child hierarchy and position, rotation, scale math).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lpos;
        Quaternion lrot = Quaternion.identity;
        Vector3 lscale = Vector3.one;

        protected Transform() { }

        internal void TakeOver(Transform old)
        {
            lpos = old.lpos; lrot = old.lrot; lscale = old.lscale;
            parentTr = old.parentTr;
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(old)] = this;
            foreach (var c in old.children) { c.parentTr = this; children.Add(c); }
            old.children.Clear();
            old.parentTr = null;
        }

        internal virtual void CopyFrom(Transform src)
        {
            lpos = src.lpos; lrot = src.lrot; lscale = src.lscale;
        }

        public Vector3 localPosition { get => lpos; set => lpos = value; }
        public Quaternion localRotation { get => lrot; set => lrot = value.Normalized(); }
        public Vector3 localScale { get => lscale; set => lscale = value; }

        public Vector3 lossyScale => parentTr == null ? lscale : Vector3.Scale(parentTr.lossyScale, lscale);

        public Vector3 position
        {
            get => parentTr == null ? lpos : parentTr.TransformPoint(lpos);
            set => lpos = parentTr == null ? value : parentTr.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentTr == null ? lrot : parentTr.rotation * lrot;
            set => lrot = (parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value).Normalized();
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        /// <summary>
        /// One world scale and rotation are applied here, so under a non-uniformly scaled parent
        /// with rotated children the point differs from Unity's full matrix, which keeps the skew.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public Transform parent { get => parentTr; set => SetParent(value); }
        public Transform root { get { var t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTr) return;
            for (var t = p; t != null; t = t.parentTr) if (t == this) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool wasActive = go.activeInHierarchy;
            if (parentTr == null) go.sceneData = null;
            else parentTr.children.Remove(this);
            if (p == null) go.sceneData = Engine.SceneOf(parentTr?.root.go);
            parentTr = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                rotation = wr;
                position = wp;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                lscale = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
            }
            if (wasActive != go.activeInHierarchy) Engine.ActiveChanged(go);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        /// <summary>
        /// This is internal and does nothing for root objects here; in Unity it is public and also
        /// reorders root objects within their scene.
        /// </summary>
        internal void SetSiblingIndex(int index)
        {
            if (parentTr == null) return;
            var list = parentTr.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = lrot * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);

        RectTransform() { }

        public Vector2 anchoredPosition
        {
            // Anchors and pivot are ignored here; the value is just localPosition, unlike Unity,
            // where it is measured from the anchors.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            if (src is RectTransform r) sizeDelta = r.sizeDelta;
        }
    }
}
