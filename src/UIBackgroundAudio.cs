/*
 * Persistent audio object that plays the button clips as one-shots when sound is on, and keeps its
 * own source in step with the music setting. Start marks it to survive scene loads. Update starts
 * the source when music is on and it is idle, and stops it when music is off.
 */
using UnityEngine;

public class UIBackgroundAudio : MonoBehaviour {
	
	public AudioClip btn1;
	public AudioClip btn2;
	public AudioClip back;
	public AudioSource audioSource;
	
	void OnLevelWasLoaded()
	{
	}
	
	public void PlayButton1Sound()
	{
		if(GameSetting.GetInstance().playerConfiguration.isSoundOn)
			GetComponent<AudioSource>().PlayOneShot(btn1);
	}
	public void PlayButton2Sound()
	{
		if(GameSetting.GetInstance().playerConfiguration.isSoundOn)
			GetComponent<AudioSource>().PlayOneShot(btn2);
	}
	public void PlayButtonBackSound()
	{
		if(GameSetting.GetInstance().playerConfiguration.isSoundOn)
			GetComponent<AudioSource>().PlayOneShot(back);
	}
	void Start () {
		DontDestroyOnLoad(gameObject);
		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(audioSource!=null && !audioSource.isPlaying && GameSetting.GetInstance().playerConfiguration.isMusicOn){
			audioSource.Play();
		}
		if(audioSource!=null && audioSource.isPlaying && !GameSetting.GetInstance().playerConfiguration.isMusicOn){
			audioSource.Stop();
		}
	}
}
