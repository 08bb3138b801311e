/*
 * Syncs the pause screen's sound checkbox with GameAudioControler three frames after start;
 * m_IsInit keeps GameSoundEffect from toggling audio while that initial value is being set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePause : MonoBehaviour {
	public UICheckbox SoundSwitch;
	GameAudioControler m_GameAudioManager;
	
	bool m_IsInit = true;
	
	void Awake(){
		m_GameAudioManager = Camera.mainCamera.GetComponent<GameManager>().GameAudioManager;
	}
	
	// Use this for initialization
	IEnumerator Start () {
		for(int i = 0; i < 3; i++){
			yield return new WaitForEndOfFrame();
		}
		SoundSwitch.isChecked = !m_GameAudioManager.isSoundOn;
		m_IsInit = false;
	}
	
	#region gui_event
	void GameSoundEffect(){
		if(m_IsInit) return;
		m_GameAudioManager.SoundEnable(SoundSwitch);
	}
	#endregion
}
