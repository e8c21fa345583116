using UnityEngine;
/// <summary>
/// Script que controla el movimiento vertical de plataformas, bufos y obstáculos
/// </summary>
public class ScrollVertical : MonoBehaviour
{
	public enum nPlayer
	{
		Player1,
		Player2
	}
	/// <summary>
	/// Velocidad de elementos
	/// </summary>
	public float velocidad = 1f;
	float velocidadLocal;
	Vector2 movement;
	/// <summary>
	/// Controla de qué player son las plataformas, bufos y obstáculos
	/// </summary>
	public nPlayer PlayerNum;
	void Start()
	{

	}
	/// <summary>
	/// Speed is recomputed each frame from the per-player match speed and applied to the children
	/// in FixedUpdate.
	/// </summary>
	void Update()
	{
		if (!GameManager.instance.partidaTerminada)
		{
			if (PlayerNum == nPlayer.Player1)
			{
				velocidadLocal = velocidad * GameManager.instance.velocidadPartidaP1;
			}
			else if (PlayerNum == nPlayer.Player2)
			{
				velocidadLocal = velocidad * GameManager.instance.velocidadPartidaP2;
			}
			movement = new Vector2(0, velocidadLocal);
		}
	}
	void FixedUpdate()
	{
		if (!GameManager.instance.partidaTerminada)
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				//En las plataformas se da la velocidad a sus hijos, que no son hijos directos de este objeto
				if (transform.GetChild(i).CompareTag("Plataforma"))
				{
					// Every child of a Plataforma is expected to have a Rigidbody2D, since no null
					// check is made here.
					for (int j = 0; j < transform.GetChild(i).childCount; j++)
					{
						Rigidbody2D nuevoRb = transform.GetChild(i).GetChild(j).gameObject.GetComponent<Rigidbody2D>();
						nuevoRb.velocity = movement;
					}
				}
				else
				{
					//Le da velocidad a hijos directos que tienen Rigidbody2D
					try
					{
						Rigidbody2D rbHijo = transform.GetChild(i).GetComponent<Rigidbody2D>();
						if (rbHijo != null)
						{
							// Direct children without a Rigidbody2D, such as particles, are
							// skipped.
							rbHijo.velocity = movement;
						}
					}
					catch
					{
					}
				}
			}
		}
		else
		{
			// After the match ends, velocities are zeroed every step so nothing drifts or jitters.
			for (int i = 0; i < transform.childCount; i++)
			{
				//Para que no tiemblen las plataformas de los bufos
				if (transform.GetChild(i).CompareTag("Plataforma"))
				{
					for (int j = 0; j < transform.GetChild(i).childCount; j++)
					{
						Rigidbody2D nuevoRb = transform.GetChild(i).GetChild(j).gameObject.GetComponent<Rigidbody2D>();
						nuevoRb.velocity = Vector2.zero;
					}
				}
				else
				{
					//Detiene a hijos directos que tienen Rigidbody2D
					try
					{
						Rigidbody2D rbHijo = transform.GetChild(i).GetComponent<Rigidbody2D>();
						if (rbHijo != null)
						{
							rbHijo.velocity = Vector2.zero;
						}
					}
					catch
					{
					}
				}
			}
		}
	}
}
