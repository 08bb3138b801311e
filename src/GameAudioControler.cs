/*
 * Holds the game's audio sources and clips and plays them when other scripts ask. Most play
 * methods return early while isSoundOn is false. SoundEnable flips that flag and pauses or replays
 * every source in AllAudioSources, so muting affects new sounds and ones already playing.
 * Background music swaps between BackGroundClip[0] for menus and BackGroundClip[1] for gameplay on
 * the single BackGroundSource.
 */
using UnityEngine;
using System.Collections;

public class GameAudioControler : MonoBehaviour {
	
	public AudioSource BackGroundSource;
	public AudioSource EngineSource;
	public AudioSource NitrogenSource;
	public AudioSource HitBarrierSource;
	public AudioSource HitZombieSource;
	public AudioSource BarrierBombSource;
	public AudioSource CraterBombSource;
	public AudioSource OilAlarmSource;
	public AudioSource TurnSource;
	public AudioSource HitHallSource;
	public AudioSource GunSource;
	public AudioSource DeadSource;
	
	public AudioClip NitrogenClip;
	public AudioClip[] BackGroundClip;
	public AudioClip OilAlarmClip;
	public AudioClip TurnClip;
	public AudioClip HitHallClip;
	public AudioClip[] OilBombClips;
	public AudioClip CraterBombClip;
	public AudioClip Gun_SmallClip;
	public AudioClip Gun_MidClip;
	public AudioClip Gun_BigClip;
	public AudioClip DeadClip;
	public AudioClip HitZombieClip;
	
	public AudioSource[] AllAudioSources;
	public bool isSoundOn = true;
	
	void Start () {
	}
	
	public void GameBGMusicPlay(){
		if(isSoundOn == false)
			return;
		// Index 1 is the in-game track and index 0 the menu track, so BackGroundClip needs at
		// least two entries.
		BackGroundSource.clip = BackGroundClip[1];
		BackGroundSource.Play();
	}
	
	public void GUIBGMusicPlay(){
		if(isSoundOn == false)
			return;
		BackGroundSource.clip = BackGroundClip[0];
		BackGroundSource.Play();
	}
	
	public void BGMusicPlay(bool play){
		if(isSoundOn == false)
			return;
		if(play)
			BackGroundSource.Play();
		else
			BackGroundSource.Pause();
	}
	
	/// <summary>
	/// The checkbox is inverted: checked means muted. Unchecking calls Play on every listed source,
	/// which resumes paused ones but also starts any idle source that has a clip assigned.
	/// </summary>
	public void SoundEnable(UICheckbox check){
		if(check.isChecked == false)
		{
			isSoundOn = true;
			foreach(AudioSource source in AllAudioSources)
			{
				source.Play();
			}
		}
		else
		{
			isSoundOn = false;
			foreach(AudioSource source in AllAudioSources)
			{
				source.Pause();
			}
		}
	}
	
	public void PlayEngineSound(AudioClip engineClip){
		// Clip and loop are set before the mute check so that a later Play, such as the one in
		// GameManager.GameResume, uses this clip.
		EngineSource.audio.clip = engineClip;
		EngineSource.loop = true;
		if(isSoundOn == false)
			return;
		EngineSource.audio.Play();
	}
	
	public void StopEngineSound(){
		EngineSource.audio.Stop();
	}
	
	public void PlayNitrogenSound(){
		NitrogenSource.audio.PlayOneShot(NitrogenClip);
	}
	
	public void StopNitrogenSound(){
		NitrogenSource.audio.Stop();
	}
	
	public void PlayHitBarrer(AudioClip[] audioClips){
		if(isSoundOn == false)
			return;
		if(audioClips.Length > 0){
			// Random.Range with ints excludes the maximum, so three clips give an index of 0, 1 or
			// 2.
			int index = Random.Range(0,audioClips.Length);
			HitBarrierSource.audio.PlayOneShot(audioClips[index]);
		}
	}
	
	public void PlayHitZombie(){
		if(isSoundOn == false)
			return;
		HitZombieSource.audio.PlayOneShot(HitZombieClip);
	}
	
	public void PlayDeadSound(){
		if(isSoundOn == false)
			return;
		DeadSource.audio.PlayOneShot(DeadClip);
	}
	
	public void PlayOilBombSound(){
		if(isSoundOn == false)
			return;
		int index = Random.Range(0,OilBombClips.Length);
		BarrierBombSource.audio.PlayOneShot(OilBombClips[index]);
	}
	
	public void PlayCraterBombSound(){
		if(isSoundOn == false)
			return;
		CraterBombSource.audio.PlayOneShot(CraterBombClip);
	}
	
	public IEnumerator PlayAlarmOilSound(){
		if(isSoundOn){
			OilAlarmSource.audio.clip = OilAlarmClip;
			OilAlarmSource.audio.loop = true;
			OilAlarmSource.audio.Play();
		
			// This only runs when started as a coroutine. The alarm loops for three clip lengths,
			// so a 2 s clip stops after 6 s, and the wait stretches while Time.timeScale is 0.
			yield return new WaitForSeconds(OilAlarmClip.length * 3.0f);
			OilAlarmSource.audio.Stop();
		}
	}
	
	public void PlayTurnSound(){
		if(isSoundOn == false)
			return;
		TurnSource.audio.PlayOneShot(TurnClip);
	}
	
	public void PlayHitHallSound(){
		if(isSoundOn == false)
			return;
		HitHallSource.audio.PlayOneShot(HitHallClip);
	}
	
	public void PlayShotGunSound(GunTypes gunType){
		if(isSoundOn == false)
			return;
		AudioClip temp;
		if(gunType == GunTypes.Small)
			temp = Gun_SmallClip;
		else if(gunType == GunTypes.Mid)
			temp = Gun_MidClip;
		else
			temp = Gun_BigClip;
		GunSource.audio.PlayOneShot(temp);
	}
}
