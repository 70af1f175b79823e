/*
 * Stores the music and sound settings in PlayerPrefs as the strings "True" or "False" and mirrors
 * them in on/off icons. Start plays the AudioSource and rewrites each key so that anything but
 * "False", including a missing key, becomes "True". From then on Update's two branches cover every
 * value. Each frame Update plays or pauses the music to match MusicOn, while the two button
 * handlers flip a key and save it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public GameObject SoundOn;
	public GameObject SoundOff;
	public GameObject MusicOn;
	public GameObject MusicOff;

	void Start () {
		GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetString("MusicOn")=="False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Only the icons follow SoundOn. Nothing in this class mutes any audio for it.
		if(PlayerPrefs.GetString ("SoundOn")=="True"){
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetString("SoundOn")=="False"){
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetString ("MusicOn")=="True"){
			MusicOn.gameObject.SetActive(true);
			MusicOff.gameObject.SetActive(false);
			// When MusicOn is "True" the source plays, and it is paused when MusicOn is "False".
			if(!GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Play();
			}
		   
		}
		else if(PlayerPrefs.GetString("MusicOn")=="False"){
			MusicOn.gameObject.SetActive(false);
			MusicOff.gameObject.SetActive(true);
			if(GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Pause();
			}
		}
	}

	/// <summary>
	/// Flips the key and saves it at once. The icons are set here too, and Update would reach the
	/// same state on the next frame anyway.
	/// </summary>
	public void  SoundOnOff (){
		if(PlayerPrefs.GetString ("SoundOn")=="True"){
			SoundOn.gameObject.SetActive(false);
			SoundOff.gameObject.SetActive(true);
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else if(PlayerPrefs.GetString("SoundOn")=="False"){
			SoundOn.gameObject.SetActive(true);
			SoundOff.gameObject.SetActive(false);
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}

	}

	/// <summary>
	/// The music itself is not touched here. Update plays or pauses it on the next frame from the
	/// new key.
	/// </summary>
	public void  MusicOnOff (){
		if(PlayerPrefs.GetString ("MusicOn")=="True"){
			MusicOn.gameObject.SetActive(false);
			MusicOff.gameObject.SetActive(true);
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else if(PlayerPrefs.GetString("MusicOn")=="False"){
			MusicOn.gameObject.SetActive(true);
			MusicOff.gameObject.SetActive(false);
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
	}

}
