using UnityEngine;

///<summary>
///Script que controla ciertas cosas de las tiles de las plataformas
///</summary>

public class Tile : MonoBehaviour
{
	/// <summary>
	/// Referencia a gameobject de partículas
	/// </summary>
	public GameObject particulas;

	/// <summary>
	/// Función que spawnea partículas al morir
	/// </summary>

	public void GeneraParticulas()
	{
		GameObject particulasInstancia = Instantiate(particulas);
		particulasInstancia.transform.position = transform.position;
		// Parenting to the platform instead of the tile keeps the particles alive after the tile
		// is destroyed, and they scroll with it.
		particulasInstancia.transform.SetParent(transform.parent);
	}
}
