// Stand-in for iTween: Hash, ValueTo (the eased value sent to the onupdate method every frame) and
// Stop. Each tween is a component on its target that removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear,
		easeInOutExpo,
	}

	string m_Type;
	string m_OnUpdate;
	float m_From, m_To, m_Time, m_Elapsed;
	EaseType m_Ease;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.m_Type = "value";
		tween.m_From = Convert.ToSingle(args["from"]);
		tween.m_To = Convert.ToSingle(args["to"]);
		tween.m_Time = Convert.ToSingle(args["time"]);
		tween.m_OnUpdate = (string)args["onupdate"];
		tween.m_Ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
	}

	public static void Stop(GameObject target, string type) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			if (tween.m_Type == type) Destroy(tween);
		}
	}

	void Update() {
		m_Elapsed += Time.deltaTime;
		float t = m_Time > 0f ? Mathf.Clamp01(m_Elapsed / m_Time) : 1f;
		gameObject.SendMessage(m_OnUpdate, m_From + (m_To - m_From) * Ease(t));
		if (t >= 1f) Destroy(this);
	}

	float Ease(float t) {
		if (m_Ease == EaseType.linear || t <= 0f || t >= 1f) return t;
		return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, 10f - 20f * t)) / 2f;
	}
}
