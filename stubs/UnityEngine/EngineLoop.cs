// The stand-in's own API, for the host and the tests: runs frames, clicks and drags objects as a
// player would, and prints the active hierarchy as the stand-in for the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;

        // Empties the scene and sets the clock back, so a test starts from nothing.
        public static void Reset()
        {
            Scene.Clear();
            Time.time = 0;
            Input.mouseDown = false;
            EventSystem.pointerTarget = null;
            Application.OpenedURL = null;
        }

        // One frame: Start where it has not run, Update, animator clip events, then pending destroys.
        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            List<GameObject> active = Scene.AllInOrder(true);
            List<Behaviour> behaviours = new List<Behaviour>();
            foreach (GameObject go in active)
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour b) behaviours.Add(b);
            foreach (Behaviour b in behaviours)
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    if (b is MonoBehaviour mb) Messages.Send(mb, "Start");
                }
            foreach (Behaviour b in behaviours)
                if (b.started && b is MonoBehaviour mb && mb.isActiveAndEnabled && !mb.destroyed)
                    Messages.Send(mb, "Update");
            foreach (Behaviour b in behaviours)
                if (b is Animator a && a.isActiveAndEnabled && !a.destroyed) a.Tick(FrameTime);
            Scene.FlushDestroys();
            Time.time += FrameTime;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < frames; i++) Frame();
        }

        // What a tap on the object reaches, as Unity's raycast: nothing when the object lies off the
        // screen (1080 x 1920 around the canvas's centre, the origin), else the topmost object drawn
        // after it, and not under it, whose raycast Graphic stretches over its parent (a shown mask, a
        // popup's full-screen back), else the object itself. why says what took the tap from it.
        public static GameObject Raycast(GameObject go, out string why)
        {
            why = null;
            Vector3 pos = go.transform.position;
            if (Math.Abs(pos.x) > Screen.width / 2f || Math.Abs(pos.y) > Screen.height / 2f)
            {
                why = "off the screen";
                return null;
            }
            List<GameObject> all = Scene.AllInOrder(true);
            GameObject hit = go;
            for (int i = all.IndexOf(go) + 1; i < all.Count; i++)
                if (Covers(all[i]) && !IsUnder(all[i].transform, go.transform)) hit = all[i];
            if (hit != go) why = "covered by " + hit.name;
            return hit;
        }

        static bool Covers(GameObject go)
        {
            RectTransform rt = (RectTransform)go.transform;
            if (rt.anchorMin != Vector2.zero || rt.anchorMax != Vector2.one) return false;
            foreach (Component c in go.components)
                if (c is Graphic g && g.raycastTarget && g.enabled) return true;
            return false;
        }

        static bool IsUnder(Transform t, Transform ancestor)
        {
            for (; t != null; t = t.parent)
                if (t == ancestor) return true;
            return false;
        }

        // Press on what the raycast reaches for one frame, then the click goes to the
        // IPointerClickHandler on it or on its nearest ancestor that has one. Returns why the object
        // missed the tap, or null.
        public static string Click(GameObject go)
        {
            go = Raycast(go, out string why);
            if (go == null) return why;
            Vector3 pos = go.transform.position;
            Input.mousePosition = pos;
            Input.mouseDown = true;
            EventSystem.pointerTarget = go;
            PointerEventData data = new PointerEventData(EventSystem.current) { position = pos };
            try
            {
                Frame();
                Input.mouseDown = false;
                IPointerClickHandler h = Handler<IPointerClickHandler>(go);
                if (h != null) h.OnPointerClick(data);
            }
            finally
            {
                Input.mouseDown = false;
                EventSystem.pointerTarget = null;
            }
            return why;
        }

        // Begin-drag on the item, drag to the target, OnTriggerEnter2D with the target's collider to
        // every collider under the item that the drag moved, end-drag; the item then leaves the
        // target again. The drag begins on what the raycast reaches; returns why the item missed it, or
        // null.
        public static string Drag(GameObject item, GameObject target)
        {
            item = Raycast(item, out string why);
            if (item == null) return why;
            Vector3 from = item.transform.position, to = target.transform.position;
            PointerEventData data = new PointerEventData(EventSystem.current) { position = from };
            EventSystem.pointerTarget = item;
            try
            {
                IBeginDragHandler begin = Handler<IBeginDragHandler>(item);
                if (begin != null) begin.OnBeginDrag(data);
                Collider2D[] all = item.GetComponentsInChildren<Collider2D>();
                Vector3[] start = Array.ConvertAll(all, c => c.transform.position);
                data.position = to;
                IDragHandler drag = Handler<IDragHandler>(item);
                if (drag != null) drag.OnDrag(data);
                // Only what the game has moved along with the pointer reaches the target.
                Collider2D zone = target.GetComponent<Collider2D>();
                List<Collider2D> colliders = new List<Collider2D>();
                for (int i = 0; i < all.Length; i++)
                    if (all[i] && all[i].transform.position != start[i]) colliders.Add(all[i]);
                if (zone != null)
                    foreach (Collider2D c in colliders) c.gameObject.SendMessage("OnTriggerEnter2D", zone);
                Frame();
                IEndDragHandler end = Handler<IEndDragHandler>(item);
                if (end != null) end.OnEndDrag(data);
                if (zone != null)
                    foreach (Collider2D c in colliders)
                        if (c) c.gameObject.SendMessage("OnTriggerExit2D", zone);
            }
            finally
            {
                EventSystem.pointerTarget = null;
            }
            return why;
        }

        public static void Slide(GameObject go, float value)
        {
            go.GetComponent<Slider>().value = value;
        }

        static T Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is T h && c is Behaviour b && b.enabled) return h;
            return null;
        }

        // The first active object, in hierarchy order, whose name is the last part of the path and
        // whose parents carry the parts before it.
        public static GameObject Find(string nameOrPath)
        {
            string[] parts = nameOrPath.Trim('/').Split('/');
            foreach (GameObject go in Scene.AllInOrder(true))
            {
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0) return go;
            }
            return null;
        }

        // The screen: active objects indented, with their texts, sprites, toggles, sliders and the alpha
        // of a faded group.
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Scene.Roots())
                if (root.activeInHierarchy) Dump(root.transform, 0, sb);
            return sb.ToString();
        }

        static void Dump(Transform t, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(t.name);
            foreach (Component c in t.gameObject.components)
            {
                if (c is Text text) sb.Append(" \"").Append(text.text).Append('"');
                else if (c is Image img && img.sprite != null) sb.Append(" [").Append(img.sprite.name).Append(']');
                else if (c is RawImage raw && raw.texture != null) sb.Append(" [").Append(raw.texture.name).Append(']');
                else if (c is Toggle tog) sb.Append(tog.isOn ? " (on)" : " (off)");
                else if (c is Slider sl) sb.Append(" =").Append(sl.value.ToString("0.##", CultureInfo.InvariantCulture));
                else if (c is CanvasGroup cg && cg.alpha < 1) sb.Append(" alpha=").Append(cg.alpha.ToString("0.##", CultureInfo.InvariantCulture));
            }
            sb.Append('\n');
            foreach (Transform c in t.children)
                if (c.gameObject.activeInHierarchy) Dump(c, depth + 1, sb);
        }

        static string Line(string why) { return why == null ? string.Empty : why + "\n"; }

        // One typed command: click NAME, drag NAME NAME, slide NAME VALUE, wait SECONDS, show.
        public static string Execute(string line)
        {
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return string.Empty;
            switch (w[0])
            {
                case "show":
                    return Dump();
                case "wait":
                    if (w.Length < 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) return "usage: wait SECONDS\n";
                    Run(s);
                    return string.Empty;
                case "click":
                    if (w.Length < 2) return "usage: click NAME\n";
                    GameObject c = Find(w[1]);
                    if (c == null) return "no active object " + w[1] + "\n";
                    return Line(Click(c));
                case "drag":
                    if (w.Length < 3) return "usage: drag NAME NAME\n";
                    GameObject a = Find(w[1]), b = Find(w[2]);
                    if (a == null || b == null) return "no active object " + (a == null ? w[1] : w[2]) + "\n";
                    return Line(Drag(a, b));
                case "slide":
                    if (w.Length < 3 || !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return "usage: slide NAME VALUE\n";
                    GameObject sl = Find(w[1]);
                    if (sl == null || sl.GetComponent<Slider>() == null) return "no active slider " + w[1] + "\n";
                    Slide(sl, v);
                    return string.Empty;
                default:
                    return "commands: click NAME, drag NAME NAME, slide NAME VALUE, wait SECONDS, show\n";
            }
        }
    }
}
