using UnityEngine;

public class RandomPlataformas : MonoBehaviour
{
	/// <summary>
	/// Patrón singleton
	/// </summary>
	public static RandomPlataformas instance;
	/// <summary>
	/// Número de prefabs disponibles
	/// </summary>
	int numPrefabs;
	/// <summary>
	/// Array con las plataformas disponibles
	/// </summary>
	public GameObject[] plataformas = new GameObject[1];
	void Start()
	{
		instance = this;
		numPrefabs = plataformas.Length;
	}

	/// <summary>
	/// Función que devuelve una plataforma aleatoria
	/// </summary>
	public GameObject GetRandomPlataforma()
	{
		// Picks uniformly from the array; it must hold at least one prefab, or indexing fails.
		int randIndex = Random.Range(0, numPrefabs);
		return plataformas[randIndex];
	}
}
