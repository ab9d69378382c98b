/*
 * Keeps the GameObject it is attached to alive across scene loads, starting from Awake.
 */
using UnityEngine;

namespace Gameplay
{
	public class DontDestroyOnLoad : MonoBehaviour 
	{
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
