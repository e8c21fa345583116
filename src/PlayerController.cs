using UnityEngine;

/// <summary>
/// Reads its own horizontal axis and dig key according to PlayerNum, and is frozen once the match
/// ends.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public enum nPlayer
	{
		Player1,
		Player2
	}

	/// <summary>
	/// Velocidad del player
	/// </summary>
	public float velocidad = 1f;
	/// <summary>
	/// Cooldown de la pala
	/// </summary>
	public float cooldownPala = 0.5f;
	/// <summary>
	/// Contador de cuántas cavadas ha hecho el jugador
	/// </summary>
	[HideInInspector]
	public int contadorCavadas;
	/// <summary>
	/// sumVel and resVel keep only the latest boost or slow amount, so the delayed undo subtracts
	/// or adds back exactly that amount.
	/// </summary>
	float sumVel;
	float resVel;

	//Referencias
	CanvasManager cnvs;
	float inputX;
	Vector2 movement;
	Rigidbody2D rb;

	bool isWalking;
	bool isCavandoAnim;
	bool cavando;
	bool sprCambiado;
	/// <summary>
	/// Jugador número 1 o 2
	/// </summary>
	public nPlayer PlayerNum;
	/// <summary>
	/// Sonido al excavar
	/// </summary>
	public AudioClip sonidoExcava;
	/// <summary>
	/// Sonido no excava
	/// </summary>
	public AudioClip sonidoNoExcava;
	AudioSource aud;
	Animator anim;

	float velocidadGuardada;
	Renderer r;
	void Start()
	{
		rb = GetComponent<Rigidbody2D>();
		cnvs = GameObject.Find("Canvas").GetComponent<CanvasManager>();
		aud = GameObject.Find("SoundManager").GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
		r = GetComponent<Renderer>();
	}
	void Update()
	{
		if (!GameManager.instance.partidaTerminada)
		{
			//Flip Sprite moviendoce

			Vector3 plusScale = transform.localScale;
			plusScale.x = 1f;


			Vector3 minusScale = transform.localScale;
			minusScale.x = -1f;

			if (PlayerNum == nPlayer.Player1)
			{
				inputX = Input.GetAxisRaw("Player1X") * Mathf.Max(velocidad, 0f);

				// sprCambiado is true while facing right; x scale -1 faces right and 1 faces left,
				// and the flip only happens when the direction changes.
				if (inputX > 0f && !sprCambiado)
				{
					transform.localScale = minusScale;
					sprCambiado = true;
				}
				else if (inputX < 0f && sprCambiado)
				{
					transform.localScale = plusScale;
					sprCambiado = false;
				}
				//Cavada
				if (Input.GetKeyDown(KeyCode.Space))
				{
					Cava();
				}
			}
			if (PlayerNum == nPlayer.Player2)
			{
				inputX = Input.GetAxisRaw("Player2X") * Mathf.Max(velocidad, 0f);

				if (inputX > 0f && !sprCambiado)
				{
					transform.localScale = minusScale;
					sprCambiado = true;
				}
				else if (inputX < 0f && sprCambiado)
				{
					transform.localScale = plusScale;
					sprCambiado = false;
				}
				//Cavada
				if (Input.GetKeyDown(KeyCode.RightShift))
				{
					Cava();
				}
			}

			if (inputX != 0f)
			{
				isWalking = true;
			}
			else
			{
				isWalking = false;
			}

			anim.SetBool("Corriendo", isWalking);
			anim.SetBool("Cavando", isCavandoAnim);

			// Kept here and applied in FixedUpdate, so physics gets one velocity per step
			// regardless of frame rate.
			movement = new Vector2(inputX, 0);
		}
		else
		{
			movement = Vector2.zero;
			isWalking = false;
			anim.SetBool("Corriendo", false);
			anim.SetBool("Cavando", false);
			// Both players get Victoria true when the match ends, since it is set straight from
			// partidaTerminada.
			anim.SetBool("Victoria", GameManager.instance.partidaTerminada);
		}
	}
	void FixedUpdate()
	{
		rb.velocity = movement;
	}
	/// <summary>
	/// Función que detecta si lo que está por debajo de la posicion del player es cavable
	/// </summary>
	void Cava()
	{

		//Solo puede cavar si no está cavando ya
		if (!cavando)
		{

			bool pudoCavar = false;
			// A 1x1 box centred half a unit below the player spans from its feet to one unit down.
			// Every Cavable tile inside is destroyed and counted, so one press can count more than
			// one dig.
			Collider2D[] toquenHitbox = Physics2D.OverlapBoxAll(new Vector2(transform.position.x, transform.position.y - 0.5f), Vector2.one, 0);

			for (int i = 0; i < toquenHitbox.Length; i++)
			{
				if (toquenHitbox[i].gameObject.CompareTag("Cavable"))
				{
					// Assumes every Cavable object carries a Tile; the particles are spawned
					// before Destroy removes the tile.
					Tile tile = toquenHitbox[i].gameObject.GetComponent<Tile>();
					tile.GeneraParticulas();
					Destroy(toquenHitbox[i].gameObject);
					pudoCavar = true;
					contadorCavadas++;
					cnvs.NewContador(this.name);
				}
			}

			if (pudoCavar)
			{
				aud.PlayOneShot(sonidoExcava);
			}
			else
			{
				aud.PlayOneShot(sonidoNoExcava);
			}
			isCavandoAnim = true;
		// Digs are blocked for cooldownPala seconds, while the dig animation flag clears after 0.1
		// s, e.g. 0.5 s lockout against 0.1 s animation.
		cavando = true;
		Invoke("CavandoOff", cooldownPala);
		Invoke("ParaDeCavar", 0.1f);
		}
	}
	void CavandoOff()
	{
		cavando = false;
	}
	void ParaDeCavar()
	{
		isCavandoAnim = false;
	}


	public void Adrenalina(float sumaVelocidad, float duracion)
	{
		velocidad += sumaVelocidad;
		sumVel = sumaVelocidad;
		Invoke("Tranquilo", duracion);
	}

	void Tranquilo()
	{
		velocidad -= sumVel;
	}

	public void Bola(float restaVelocidad, float duracion)
	{
		velocidad -= restaVelocidad;
		resVel = restaVelocidad;
		Invoke("Normal", duracion);
	}

	void Normal()
	{
		velocidad += resVel;
	}

	public void Taser(float duracion)
	{
		// The speed is saved so VelocidadNormal can add it back after the stun, keeping any boost or
		// slow that ends meanwhile, and the yellow tint marks the stun until then. A stun during
		// another only restarts the timer.
		if (!IsInvoking("VelocidadNormal"))
		{
			velocidadGuardada = velocidad;
			velocidad = 0;
		}
		CancelInvoke("VelocidadNormal");
		Color color = r.material.color;
		color.r = 1.05f;
		color.g = 1.05f;
		color.b = 0.2f;
		r.material.color = color;
		Invoke("VelocidadNormal", duracion);
	}

	void VelocidadNormal()
	{
		velocidad += velocidadGuardada;
		Color color = r.material.color;
		color.r = 1;
		color.g = 1;
		color.b = 1;
		r.material.color = color;
	}

}
