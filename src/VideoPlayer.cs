using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class VideoPlayer : MonoBehaviour
{
	/// <summary>
	/// Referencia a moviebtexture
	/// </summary>
	public MovieTexture video;

	AudioSource audioS;
	/// <summary>
	/// Cuando ha terminado el vídeo se pondrá a true, puede ser usado para otros scripts
	/// </summary>
	[HideInInspector]
	public bool terminado;

	void Start()
	{
		GetComponent<RawImage>().texture = video;
		audioS = GetComponent<AudioSource>();
		audioS.clip = video.audioClip;
		// The end is scheduled duration seconds after Start, not after PlayVideo. When it fires,
		// the image turns black and terminado becomes true for other scripts.
		Invoke("TerminaVideo", video.duration);
	}
	void Update()
	{

	}
	void TerminaVideo()
	{
		terminado = true;
		GetComponent<RawImage>().color = Color.black;
	}

	public void PlayVideo()
	{
		GetComponent<RawImage>().texture = video;
		audioS = GetComponent<AudioSource>();
		audioS.clip = video.audioClip;
		video.Play();
		audioS.Play();
	}

	public void StopVideo()
	{
		GetComponent<RawImage>().texture = video;
		audioS = GetComponent<AudioSource>();
		audioS.clip = video.audioClip;
		video.Stop();
		audioS.Stop();
	}


}
