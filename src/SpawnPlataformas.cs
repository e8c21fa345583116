using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Script que spawnea plataformas
/// </summary>
public class SpawnPlataformas : MonoBehaviour
{
	public enum nPlayer
	{
		Player1,
		Player2
	}
	/// <summary>
	/// Controla si este spawner es para el player 1 o 2
	/// </summary>
	public nPlayer PlayerNum;
	void Start()
	{
		//Para que empiece después de determinado tiempo
		Invoke("EmpiezaAGenerar", 0.1f);
	}
	void EmpiezaAGenerar()
	{
		StartCoroutine("GeneraPlataformas");
	}
	/// <summary>
	/// Función que spawnea plataformas y bufos
	/// </summary>
	IEnumerator GeneraPlataformas()
	{
		while (!GameManager.instance.partidaTerminada)
		{
			GameObject nuevo = Instantiate(RandomPlataformas.instance.GetRandomPlataforma());
			nuevo.transform.position = transform.position;
			nuevo.transform.SetParent(transform);
			if (PlayerNum == nPlayer.Player1)
			{
				// Each cycle waits half the interval before the bufo and half after, so platforms
				// appear once per full interval. The interval is read anew each cycle, so speed
				// changes apply next time.
				yield return new WaitForSeconds(GameManager.instance.tiempoPlataformasP1 / 2);
			}
			else if (PlayerNum == nPlayer.Player2)
			{
				yield return new WaitForSeconds(GameManager.instance.tiempoPlataformasP2 / 2);

			}
			GameObject temp = RandomBufos.instance.GetRandomBufo();
			if (temp != null)
			{
				GameObject nuevoBufo = Instantiate(temp);
				nuevoBufo.transform.position = transform.position;
				// The upper bound is exclusive for ints, so the offset is a whole number from -3
				// to 3.
				int randPos = Random.Range(-3, 3 + 1);
				nuevoBufo.transform.position += new Vector3(randPos, 0, 0);
				nuevoBufo.transform.SetParent(transform);
			}
			if (PlayerNum == nPlayer.Player1)
			{
				yield return new WaitForSeconds(GameManager.instance.tiempoPlataformasP1 / 2);
			}
			else if (PlayerNum == nPlayer.Player2)
			{
				yield return new WaitForSeconds(GameManager.instance.tiempoPlataformasP2 / 2);

			}
		}
	}
}
