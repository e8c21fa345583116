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
		// When the video has played for its duration, the image turns black and terminado becomes
		// true for other scripts.
		Invoke("TerminaVideo", video.duration);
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
