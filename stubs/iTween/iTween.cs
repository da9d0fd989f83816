// Stand-in for the iTween tweening kit and its iTweenPath component: MoveTo along a path over a
// time, MoveUpdate easing toward a point each call.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3[] path;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the object along the "path" nodes over "time" seconds, at an even speed.</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Vector3[])args["path"];
		tween.duration = (float)args["time"];
		target.transform.position = tween.path[0];
	}

	/// <summary>Moves the object a step toward the point, easing over the given time.</summary>
	public static void MoveUpdate(GameObject target, Vector3 position, float time) {
		Vector3 from = target.transform.position;
		target.transform.position = from + (position - from) * Mathf.Clamp01(Time.deltaTime / time);
	}

	void Update() {
		elapsed += Time.deltaTime;
		float length = 0;
		for (int i = 1; i < path.Length; i++) length += (path[i] - path[i - 1]).magnitude;
		float along = length * Mathf.Clamp01(elapsed / duration);
		Vector3 at = path[path.Length - 1];
		for (int i = 1; i < path.Length; i++) {
			float segment = (path[i] - path[i - 1]).magnitude;
			if (along <= segment && segment > 0) { at = path[i - 1] + (path[i] - path[i - 1]) * (along / segment); break; }
			along -= segment;
		}
		gameObject.transform.position = at;
		if (elapsed >= duration) Destroy(this);
	}
}

public class iTweenPath : MonoBehaviour {
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath(string requestedName) {
		foreach (iTweenPath p in Engine.Live<iTweenPath>()) if (p.pathName == requestedName) return p.nodes;
		return null;
	}
}
