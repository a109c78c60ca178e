// Stand-in for the inspector's part of a scene (Inspector, not a Unity name): builds a scene object with its referenced parts as child objects.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public static class Inspector {
		/// <summary>A new GameObject with T, its fields filled (Fill) before Awake runs, as when a scene loads.</summary>
		public static T Build<T>(string name = null, Transform parent = null) where T : Component {
			var go = new GameObject(name ?? typeof(T).Name, false, parent);
			T c = (T)go.AddComponent(typeof(T));
			Fill(c);
			go.SetActive(true);
			return c;
		}

		/// <summary>Null public (and [SerializeField]) fields of GameObject or Component type get new child objects named after the field;
		/// empty arrays and Lists of those get arraySize new children ("field[i]"), and their null entries one each.</summary>
		public static void Fill(Component c, int arraySize = 0) {
			foreach (FieldInfo f in Serializer.Fields(c.GetType(), true)) {
				Type t = f.FieldType;
				if (Fillable(t)) {
					if (!Object.Alive((Object)f.GetValue(c))) f.SetValue(c, Make(t, f.Name, c.transform));
				} else if (t.IsArray && Fillable(t.GetElementType())) {
					Array a = (Array)f.GetValue(c);
					if (a == null || a.Length == 0) a = Array.CreateInstance(t.GetElementType(), arraySize);
					for (int i = 0; i < a.Length; i++)
						if (!Object.Alive((Object)a.GetValue(i))) a.SetValue(Make(t.GetElementType(), f.Name + "[" + i + "]", c.transform), i);
					f.SetValue(c, a);
				} else if (Serializer.IsList(t) && Fillable(t.GetGenericArguments()[0])) {
					IList l = (IList)f.GetValue(c) ?? (IList)Activator.CreateInstance(t);
					if (l.Count == 0) for (int i = 0; i < arraySize; i++) l.Add(null);
					for (int i = 0; i < l.Count; i++)
						if (!Object.Alive((Object)l[i])) l[i] = Make(t.GetGenericArguments()[0], f.Name + "[" + i + "]", c.transform);
					f.SetValue(c, l);
				}
			}
		}

		static bool Fillable(Type t) { return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract); }

		static Object Make(Type t, string name, Transform parent) {
			var go = new GameObject(name, false, parent);
			Object made = t == typeof(GameObject) ? go : (Object)go.AddComponent(t);
			go.SetActive(true);
			return made;
		}
	}
}
