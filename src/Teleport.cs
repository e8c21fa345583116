using UnityEngine;

public class Teleport : MonoBehaviour
{
	public enum Lados
	{
		Izquierda,
		Derecha
	}
	/// <summary>
	/// Lado al que el jugador sale del teletransporte
	/// </summary>
	public Lados IrHaciaLa;
	/// <summary>
	/// Donde vuelve a aparecer el jugador
	/// </summary>
	public GameObject tpDestino;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Player"))
		{
			if (IrHaciaLa == Lados.Izquierda)
			{
				// The player lands one unit of the destination's right axis clear of it, so it
				// does not fall straight into the opposite portal. The slight lift keeps it from
				// catching on the floor.
				other.gameObject.transform.position = new Vector3(tpDestino.transform.position.x + tpDestino.transform.right.x, other.transform.position.y + 0.07f, 0);
			}
			else if (IrHaciaLa == Lados.Derecha)
			{
				other.gameObject.transform.position = new Vector3(tpDestino.transform.position.x - tpDestino.transform.right.x, other.transform.position.y + 0.07f, 0);
			}

		}
	}

}
