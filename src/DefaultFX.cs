/*
 * Plays a random clip from _fxs on a single AudioSource, cutting off any clip still playing.
 */
using UnityEngine;

//Classe que centraliza o controle dos FX de audio no jogo.
public class DefaultFX : MonoBehaviour {

	public AudioClip[] _fxs;
		
	private AudioSource _audioSource;
	private int _lastPlayed;

	// Use this for initialization
	void Start () {
		_audioSource = this.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayFX()
    {
        int rand = Random.Range(0, _fxs.Length);

        // Avoids an immediate repeat by stepping to the next clip. With 3 clips and clip 2 last
        // played, a roll of 2 plays clip 0.
        if (rand == _lastPlayed)
        {
            rand = (rand + 1) % _fxs.Length;
        }
        if (_audioSource.isPlaying)
        {
            _audioSource.Stop();
        }
        _audioSource.clip = _fxs[rand];
        _audioSource.Play();
        _lastPlayed = rand;
    }

	public void StopFX()
	{
		_audioSource.Stop ();
	}

}
