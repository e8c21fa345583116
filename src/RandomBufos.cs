using UnityEngine;

public class RandomBufos : MonoBehaviour
{
	/// <summary>
	/// Patrón singleton
	/// </summary>
	public static RandomBufos instance;
	/// <summary>
	/// Número de prefabs disponibles
	/// </summary>
	int numPrefabs;
	/// <summary>
	/// Array con los bufos disponibles
	/// </summary>
	public GameObject[] bufos = new GameObject[1];
	/// <summary>
	/// Probabilidad de instanciar un bufo
	/// </summary>
	public int probabilidad = 50;
	void Start()
	{
		// The instance is set in Start, so callers must not use it earlier; the spawners wait 0.1
		// s first.
		instance = this;
		numPrefabs = bufos.Length;
	}

	/// <summary>
	/// Función que devuelve un bufo aleatorio o null
	/// </summary>
	public GameObject GetRandomBufo()
	{
		GameObject bufoInstancia = null;
		// The upper bound is exclusive, so randchance runs 0 to 100 and probabilidad 50 gives 50
		// chances in 101.
		int randchance = Random.Range(0, 100 + 1);
		if (randchance < probabilidad)
		{
			int randIndex = Random.Range(0, numPrefabs);
			bufoInstancia = bufos[randIndex];
		}
		return bufoInstancia;
	}
}
