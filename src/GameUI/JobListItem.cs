/*
 * Fills in one job row of a list: its rarity artwork, locked look and difficulty icons. The fields
 * are assigned in the inspector and the setters are called separately by whoever builds the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace GameUI 
{
	public class JobListItem : MonoBehaviour 
	{
		public Image vehiclePhoto;
		public TranslateText fixArea;
		public TranslateText difficulty;
		public Text timeLimit;
		public Text reward;
		public Button reviewButton;
		public Image background;
		[System.Serializable]
		public class RaritySetup { 
			public Mechanic.Rarity rarity;
			public UnityEngine.Sprite background;
			public UnityEngine.Sprite button;
		}
		public GameObject[] lockedObjects;
		public GameObject[] unlockedObjects;
		public Sprite difficultyOffIcon;
		public Sprite difficultyOnIcon;
		public GameObject[] difficultyIcons;
		public RaritySetup[] raritySetups;

		private void Awake()
		{
			// Registers a delegate with the translated difficulty text that removes every "{0}"
			// placeholder from the string it receives.
			difficulty.AddVisitor(delegate(string t) {
				return t.Replace("{0}", string.Empty);
			});
		}

		public void SetRarity(Mechanic.Rarity rarity)
		{
			// raritySetups needs an entry for every rarity passed in: FirstOrDefault returns null
			// on no match, and the next line then throws.
			var raritySetup = raritySetups.Where(r => r.rarity == rarity).FirstOrDefault();
	        background.sprite = raritySetup.background;
	        reviewButton.GetComponent<Image>().sprite = raritySetup.button;
		}
		
		public void SetLocked(bool locked)
		{
			System.Array.ForEach(lockedObjects, o => o.SetActive(locked));
			System.Array.ForEach(unlockedObjects, o => o.SetActive(!locked));
	        // Locked rows keep the photo's colour and drop its alpha to 0.3.
	        vehiclePhoto.color = new Color (1f, 1f, 1f, locked ? 0.3f : 1f);
		}

		public void SetDifficulty(Mechanic.Difficulties difficulty)
		{
			var difficultyLevel = (int) difficulty;
			for (int i = 0; i < difficultyIcons.Length; i++) {
				// Icons up to and including the enum's integer value turn on: a value of 1 lights
				// icons 0 and 1, so even value 0 lights one icon.
				difficultyIcons[i].GetComponent<Image>().sprite = i <= difficultyLevel ? difficultyOnIcon : difficultyOffIcon;
			}
		}
	}
}
