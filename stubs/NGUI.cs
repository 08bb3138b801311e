// Stand-in for the NGUI widgets the game sets and reads: UILabel, UISprite, UISlider and UICheckbox.
// Nothing is drawn; each keeps what it would show.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

/// <summary>A click toggles the box; each change sends functionName to eventReceiver.</summary>
public class UICheckbox : MonoBehaviour {
	public GameObject eventReceiver;
	public string functionName;
	bool m_Checked;

	public bool isChecked {
		get { return m_Checked; }
		set {
			if (m_Checked == value) return;
			m_Checked = value;
			if (eventReceiver) eventReceiver.SendMessage(functionName);
		}
	}

	void OnClick() { isChecked = !isChecked; }
}
